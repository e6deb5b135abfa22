/*
 * Masks a URL for logs by keeping the scheme, host and port visible and wrapping the path and
 * query in PII markers. A string that Uri cannot parse, such as null or a relative path, goes to
 * the default formatter.
 */
using System;

namespace Shared.Core.Logging
{
    public class UrlPiiFormatter : PiiFormatter
    {
        public override string ToPiiString(string content)
        {
            try
            {
                return ToPiiString(new Uri(content));
            }
            catch
            {
                return PiiFormat.Default.ToPiiString(content);
            }
        }

        public string ToPiiString(Uri content)
        {
            if (content == null)
            {
                return PiiFormat.Default.ToPiiString(null);
            }

            // hide anything other than host
            string uriPath = content.PathAndQuery;
            if (content.PathAndQuery.Length > 1)
            {
                uriPath = PiiStartMarker + content.GetComponents(UriComponents.PathAndQuery, UriFormat.Unescaped) + PiiEndMarker;
            }

            return content.GetLeftPart(UriPartial.Authority) + uriPath;
        }
    }
}
