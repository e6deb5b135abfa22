/*
 * The allow-list of IP address ranges that IPAddressFilterAttribute admits. The ranges are read
 * from the AllowedIPRanges setting as a comma-separated list in CIDR notation (a bare address is
 * a range of one). An address that does not parse, or a list that is not configured, contains
 * nothing.
 */
using System;
using System.Linq;
using System.Net;
using Shared.Core.Configuration;

namespace Shared.Core.Networking.IPRange
{
    public static class MicrosoftIPRange
    {
        private const string AllowedIPRangesSetting = "AllowedIPRanges";

        public static bool Contains(string ipAddress)
        {
            if (!IPAddress.TryParse(ipAddress ?? string.Empty, out IPAddress address))
            {
                return false;
            }

            return new ApplicationSettings().GetSettingValueList(AllowedIPRangesSetting, false, ",")
                .Any(range => IsInRange(address, range));
        }

        private static bool IsInRange(IPAddress address, string range)
        {
            var parts = range.Split('/');
            var network = IPAddress.Parse(parts[0]);
            if (address.IsIPv4MappedToIPv6 && network.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
            {
                address = address.MapToIPv4();
            }

            var addressBytes = address.GetAddressBytes();
            var networkBytes = network.GetAddressBytes();
            if (addressBytes.Length != networkBytes.Length)
            {
                return false;
            }

            var prefixLength = parts.Length > 1 ? int.Parse(parts[1]) : networkBytes.Length * 8;
            for (int i = 0; i < networkBytes.Length && prefixLength > 0; i++, prefixLength -= 8)
            {
                var mask = prefixLength >= 8 ? 0xFF : (0xFF << (8 - prefixLength)) & 0xFF;
                if ((addressBytes[i] & mask) != (networkBytes[i] & mask))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
