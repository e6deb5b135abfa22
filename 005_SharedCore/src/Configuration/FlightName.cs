/*
 * Holds flight name constants to pass as flightName to IsUserInFlight.
 */
namespace Shared.Core.Configuration
{
    public class FlightName
    {
        // Sample Flight name
        public const string SampleFlight = "SampleFlight";
    }
}
