/*
 * Logs a batch of client-side metrics through EventTrace after enriching each one on the server.
 * Write shifts each metric's client timestamp by the gap between the server clock and the
 * client-reported request time. It adds standard dimensions from the request (nearest local hour,
 * user agent, browser and OS details, masked IP address), masks any Url dimension and logs the
 * metric against the user's tenant and id. AddStandardDimensions reads both the Web API request
 * message and the System.Web request returned by Correlation.CurrentHttpRequest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web;
using Microsoft.Cloud.InstrumentationFramework.Events;
using Microsoft.Cloud.InstrumentationFramework.Metrics;
using Shared.Core.Security;
using Shared.Core.Utilities;
using UAParser;

namespace Shared.Core.Logging.Telemetry
{
    public class ClientMetricModel
    {
        /// <summary>
        /// Entries posted by the client; a null list makes Write log nothing once the user checks
        /// pass.
        /// </summary>
        public IList<ClientMetricEntry> Metrics { get; set; }
        /// <summary>
        /// Client clock time at sending, compared with the server's UTC clock to align event times.
        /// </summary>
        public DateTime ClientRequestTime { get; set; }

        /// <summary>
        /// The user is validated before the null-metrics check, so an invalid user throws even for
        /// an empty batch. A null entry or blank name throws partway, after earlier entries were
        /// already logged.
        /// </summary>
        public void Write(HttpRequestMessage requestMsg, CurrentUser user)
        {
            // The time offset here is used to calculate the clientEventTime at the server side 
            var timeOffset = DateTime.UtcNow - this.ClientRequestTime;

            Check.IfNull(user).ThrowArgumentException(nameof(user));
            Check.IfNullOrEmptyOrBlank(user.Id).ThrowArgumentException(nameof(user.Id));
            Check.IfNullOrEmptyOrBlank(user.TenantId).ThrowArgumentException(nameof(user.TenantId));

            if (this.Metrics == null)
            {
                return;
            }

            foreach (ClientMetricEntry metric in this.Metrics)
            {
                Check.IfNull(metric).ThrowArgumentException(nameof(metric));
                Check.IfNullOrEmptyOrBlank(metric.Name).ThrowArgumentException(nameof(metric.Name));

                // Example: ClientRequestTime 10:00:00 and server UtcNow 10:00:05 give an offset of
                // 5 seconds, so an event stamped 09:59:58 becomes 10:00:03.
                metric.ClientEventTime = metric.ClientEventTime + timeOffset;

                this.AddStandardDimensions(metric, requestMsg, user);

                string url;
                if (metric.Dimensions.TryGetValue("Url", out url))
                {
                    // Only the Url dimension is rewritten through PiiFormat, and other
                    // client-supplied dimensions are logged as sent.
                    metric.Dimensions["Url"] = PiiFormat.Url.ToPiiString(url);
                }

                EventTrace.Log.Metric(metric.Name, user.TenantId, user.Id, metric, metric.ClientEventTime);
            }
        }

        /// <summary>
        /// Fills in dimensions in place and creates the dictionary if the client sent none. Server
        /// values overwrite client values under the same key, except ClientScreenResolution.
        /// </summary>
        private void AddStandardDimensions(ClientMetricEntry entry, HttpRequestMessage requestMsg, CurrentUser user)
        {
            if (entry.Dimensions == null)
            {
                entry.Dimensions = new Dictionary<string, string>();
            }

            // Common dimensions for all client metrics

            HttpRequest currentRequest = Correlation.CurrentHttpRequest;

            // ToLocalTime uses the server's time zone, and minutes 30 and above round up, so 14:30
            // gives 15 and 23:45 wraps to 0 through the modulo.
            DateTime localizedClientEventTime = entry.ClientEventTime.ToLocalTime();
            int clientEventTimeClosestHour = localizedClientEventTime.Hour;
            if (localizedClientEventTime.Minute > 29)
            {
                // Round up to the closest hour
                clientEventTimeClosestHour = (clientEventTimeClosestHour + 1) % 24;
            }

            entry.Dimensions["ClientTimeClosestLocalHour"] = clientEventTimeClosestHour.ToString();

            // Gather client information

            IEnumerable<string> userAgentHeaders;
            string userAgent = null;
            if (requestMsg.Headers.TryGetValues("User-Agent", out userAgentHeaders))
            {
                // Several User-Agent values are joined with "; " into one string, and the browser
                // dimensions below are added only when the header exists.
                userAgent = string.Join("; ", userAgentHeaders);
            }

            if (userAgent != null)
            {
                entry.Dimensions["UserAgent"] = userAgent;

                var parser = Parser.GetDefault();
                ClientInfo clientInfo = parser.Parse(userAgent);

                // Browser name and version come from System.Web browser capabilities, while the OS
                // family comes from the UAParser result, with a missing OS or family stored as
                // N/A.
                entry.Dimensions["ClientBrowserName"] = currentRequest.Browser.Browser;
                entry.Dimensions["ClientBrowserNameWithVersion"] = $"{entry.Dimensions["ClientBrowserName"]} {currentRequest.Browser.Version}";

                if (clientInfo.OS != null)
                {
                    entry.Dimensions["ClientOSName"] = clientInfo.OS.Family ?? "N/A";
                }
                else
                {
                    entry.Dimensions["ClientOSName"] = "N/A";
                }

                entry.Dimensions["ClientIsMobileDevice"] = currentRequest.Browser.IsMobileDevice.ToString();
                entry.Dimensions["ClientAgentDeviceManufacturer"] = currentRequest.Browser.MobileDeviceManufacturer;
                entry.Dimensions["ClientAgentDeviceModel"] = currentRequest.Browser.MobileDeviceModel;

                if (!entry.Dimensions.ContainsKey("ClientScreenResolution"))
                {
                    // If the client isn't sending up their screen resolution then we fill in what we have from the server
                    entry.Dimensions["ClientScreenResolution"] = $"{currentRequest.Browser.ScreenPixelsWidth}x{currentRequest.Browser.ScreenPixelsHeight}";
                }
            }

            // Mask the IP address with a wildcard
            bool isLoopback = requestMsg.RequestUri.IsLoopback;
            string maskedAddress = currentRequest != null ? currentRequest.UserHostAddress?.Remove(currentRequest.UserHostAddress.LastIndexOf('.') + 1) + "*" : "N/A";
            // Requests to a loopback URI report localhost instead of the masked address.
            entry.Dimensions["ClientIpAddress"] = isLoopback ? "localhost" : maskedAddress;
        }

        /// <summary>
        /// Shape of one posted metric; GetMetricDimensions and GetMetricValue expose Dimensions and
        /// DataValue through IMeasurable.
        /// </summary>
        public class ClientMetricEntry : IMeasurable
        {
            public string Name { get; set; }
            public long DataValue { get; set; }

            public DateTime ClientEventTime { get; set; }

            public IDictionary<string, string> Dimensions { get; set; }

            public IDictionary<string, string> GetMetricDimensions()
            {
                return Dimensions;
            }

            public long GetMetricValue()
            {
                return DataValue;
            }
        }
    }
}
