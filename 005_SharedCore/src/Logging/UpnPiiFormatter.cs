using System;

namespace Shared.Core.Logging
{
    public class UpnPiiFormatter : PiiFormatter
    {
        public override string ToPiiString(string content)
        {
            try
            {
                // Null, no '@', more than one '@' or any exception falls back to the default
                // formatter.
                string[] upn = content?.Split('@');
                if (upn != null && upn.Length == 2)
                {
                    return PiiStartMarker + upn[0] + "_::PII_@" + upn[1];
                }

                return PiiFormat.Default.ToPiiString(content);
            }
            catch
            {
                return PiiFormat.Default.ToPiiString(content);
            }
        }
    }
}
