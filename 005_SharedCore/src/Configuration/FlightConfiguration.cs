/*
 * Answers feature-flight membership from the FlightsSection configuration. A flight includes a
 * user when it is marked WorldWide, when the tenant id matches one of its tenants, or when the UPN
 * matches one of its user addresses, and all comparisons ignore case. Only the Web platform has
 * configured flights. Any other platform yields an empty list, so no user is ever in a flight
 * there.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

namespace Shared.Core.Configuration
{
    public class FlightConfiguration : IFlightConfiguration
    {
        private readonly FlightsSection _flightsSection;

        /// <summary>
        /// The as cast yields null when the section is absent or is not a FlightsSection.
        /// </summary>
        public FlightConfiguration() : this(ConfigurationManager.GetSection("FlightsSection") as FlightsSection)
        {
        }

        internal FlightConfiguration(FlightsSection flightsSection)
        {
            _flightsSection = flightsSection;
        }

        public string[] GetFlightsForUser(string upn, string tenantId, FlightPlatform platform)
        {
            if (string.IsNullOrWhiteSpace(upn))
            {
                // A blank UPN returns an empty array rather than null, even when a flight is
                // WorldWide.
                return new string[] { };
            }

            var flightsForUser = new List<string>();
            var flightsForPlatform = GetFlightListFromPlatform(platform);
            foreach (Flight flight in flightsForPlatform)
            {
                if (IsUserInFlight(upn, tenantId, flight))
                {
                    flightsForUser.Add(flight.Name);
                }
            }

            return flightsForUser.ToArray();
        }

        public bool IsUserInFlight(string upn, string tenantId, FlightPlatform platform, string flightName)
        {
            if (string.IsNullOrWhiteSpace(upn))
            {
                return false;
            }

            Flight flight = GetFlightListFromPlatform(platform)[flightName];
            if (flight == null)
            {
                return false;
            }

            return IsUserInFlight(upn, tenantId, flight);
        }

        private FlightList GetFlightListFromPlatform(FlightPlatform platform)
        {
            return platform switch
            {
                FlightPlatform.Web => _flightsSection.WebFlights,
                _ => new FlightList(),
            };
        }

        private bool IsUserInFlight(string upn, string tenantId, Flight flight)
        {
            if (flight.WorldWide)
            {
                return true;
            }

            // Tenant matching is skipped for a blank tenant id, so such a user can still join a
            // flight through the UPN check below.
            if (!string.IsNullOrWhiteSpace(tenantId))
            {
                foreach (Tenant tenant in flight.TenantList)
                {
                    if (tenantId.Equals(tenant.Id, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return true;
                    }
                }
            }

            foreach (User user in flight.UserList)
            {
                if (upn.Equals(user.Address, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
