// Stand-in for the Events and Metrics namespaces of the telemetry agent's library: the code only
// imports them, so each holds a single internal marker.
namespace Microsoft.Cloud.InstrumentationFramework.Events
{
    internal static class NamespaceMarker
    {
    }
}

namespace Microsoft.Cloud.InstrumentationFramework.Metrics
{
    internal static class NamespaceMarker
    {
    }
}
