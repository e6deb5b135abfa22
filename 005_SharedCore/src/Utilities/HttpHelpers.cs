/*
 * Small HTTP helpers. Metadata and StreamWithMetadata pair a stream with its media type. Headers
 * provides SetHeader and GetHeader extension methods with one calling style across Web API
 * messages and header collections, System.Web requests and responses, and plain
 * NameValueCollections. SetHeader replaces any existing values with a single one, and GetHeader
 * returns the first value or null when the header is absent.
 */
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;

namespace Shared.Core.Utilities
{
    public class Metadata
    {
        public string MediaType { get; set; }
    }

    public class StreamWithMetadata
    {
        public Stream Stream { get; set; }
        /// <summary>
        /// Getter-only and initialized, so Metadata is never null, and callers set its MediaType
        /// rather than replacing it.
        /// </summary>
        public Metadata Metadata { get; } = new Metadata();
    }

    public static class Headers
    {
        public static void SetHeader(this HttpResponseMessage responseMsg, string header, string value)
        {
            Check.IfNull(responseMsg).ThrowArgumentNullException(nameof(responseMsg));
            Check.IfNull(header).ThrowArgumentNullException(nameof(header));
            Check.IfNull(value).ThrowArgumentNullException(nameof(value));

            // HttpHeaders.Add appends, so existing values are removed first to make the call
            // replace rather than accumulate, and removing an absent header does nothing.
            responseMsg.Headers.Remove(header);
            responseMsg.Headers.Add(header, value);
        }

        public static void SetHeader(this HttpRequest request, string header, string value)
        {
            Check.IfNull(request).ThrowArgumentNullException(nameof(request));
            Check.IfNull(header).ThrowArgumentNullException(nameof(header));
            Check.IfNull(value).ThrowArgumentNullException(nameof(value));

            // NameValueCollection.Set replaces all values under the key in one step, so no
            // separate removal is needed.
            request.Headers.Set(header, value);
        }

        public static void SetHeader(this HttpRequestMessage requestMsg, string header, string value)
        {
            Check.IfNull(requestMsg).ThrowArgumentNullException(nameof(requestMsg));
            Check.IfNull(header).ThrowArgumentNullException(nameof(header));
            Check.IfNull(value).ThrowArgumentNullException(nameof(value));

            requestMsg.Headers.Remove(header);
            requestMsg.Headers.Add(header, value);
        }

        public static void SetHeader(this HttpResponse response, string header, string value)
        {
            Check.IfNull(response).ThrowArgumentNullException(nameof(response));
            Check.IfNull(header).ThrowArgumentNullException(nameof(header));
            Check.IfNull(value).ThrowArgumentNullException(nameof(value));

            response.Headers.Set(header, value);
        }

        public static string GetHeader(this HttpRequest request, string header)
        {
            Check.IfNull(request).ThrowArgumentException(nameof(request));

            var values = request.Headers.GetValues(header);
            // GetValues returns null for an absent header, and DefaultIfEmpty makes an empty array
            // yield null instead of throwing.
            return values != null ? values.DefaultIfEmpty().First() : null;
        }

        public static string GetHeader(this HttpRequestHeaders requestHeaders, string header)
        {
            Check.IfNull(requestHeaders).ThrowArgumentException(nameof(requestHeaders));

            if (!requestHeaders.TryGetValues(header, out var values))
            {
                return null;
            }

            // When several values are present, only the first is returned.
            return values.First();
        }

        public static string GetHeader(this HttpResponseHeaders responseHeaders, string header)
        {
            Check.IfNull(responseHeaders).ThrowArgumentException(nameof(responseHeaders));

            if (!responseHeaders.TryGetValues(header, out var values))
            {
                return null;
            }

            return values.First();
        }

        public static string GetHeader(this System.Collections.Specialized.NameValueCollection headers, string header)
        {
            // An absent header gives null from GetValues, which is passed through, and otherwise
            // the first value is returned.
            var values = headers.GetValues(header);
            return values != null ? values.First() : null;
        }
    }
}
