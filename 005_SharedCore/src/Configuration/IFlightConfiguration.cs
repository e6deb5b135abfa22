namespace Shared.Core.Configuration
{
    using Shared.Core.Models;

    /// <summary>
    /// Flightable application platform.
    /// </summary>
    public enum FlightPlatform
    {
        /// <summary>
        /// Web app.
        /// </summary>
        Web,
    }

    /// <summary>
    /// Flight Configuration interface.
    /// </summary>
    public interface IFlightConfiguration
    {
        /// <summary>
        /// Gets the list of applicable flights for a user.
        /// </summary>
        /// <param name="upn">The user UPN.</param>
        /// <param name="tenantId">The tenant ID.</param>
        /// <param name="platform">The platform.</param>
        /// <returns>An array of flights for the user.</returns>
        string[] GetFlightsForUser(string upn, string tenantId, FlightPlatform platform);

        /// <summary>
        /// Returns the presence of a flight for a user.
        /// </summary>
        /// <param name="upn">The user UPN.</param>
        /// <param name="tenantId">The tenant ID.</param>
        /// <param name="platform">The platform.</param>
        /// <param name="flightName">The flight name.</param>
        /// <returns>If the user is in the flight.</returns>
        bool IsUserInFlight(string upn, string tenantId, FlightPlatform platform, string flightName);
    }
}
