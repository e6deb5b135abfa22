/*
 * Configuration section that exposes the WebFlights element as the list of Web platform flights.
 */
using System.Configuration;

namespace Shared.Core.Configuration
{
    class FlightsSection : ConfigurationSection
    {
        [ConfigurationProperty("WebFlights")]
        public FlightList WebFlights => (FlightList)base["WebFlights"];
    }
}
