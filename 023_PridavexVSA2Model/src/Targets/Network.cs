using System;
using System.Linq;
using System.Net;
using System.Text;

namespace Pridavex.VSA2.Model.Targets
{
    /// <summary>
    /// An IPv4 address with its network size, and the MAC address forms the collector and the VSA use.
    /// </summary>
    public class Network
    {
        public static readonly Network Unknown = new Network("0.0.0.0", 0);

        private readonly int bits;

        private Network(string address, int bits)
        {
            Address = address;
            this.bits = bits;
        }

        public string Address { get; private set; }

        /// <summary>
        /// The network as "a.b.c.d/bits", host bits cleared.
        /// </summary>
        public string CidrNotation
        {
            get
            {
                var mask = bits == 0 ? 0u : uint.MaxValue << (32 - bits);
                return ToAddress(ToUInt(IPAddress.Parse(Address)) & mask) + "/" + bits;
            }
        }

        /// <summary>
        /// The same address in a network no larger than /bits.
        /// </summary>
        public Network RestrictBits(int maxSizeBits)
        {
            return new Network(Address, Math.Max(bits, maxSizeBits));
        }

        public static Network For(string ip, string subnetMask)
        {
            IPAddress address, mask;
            if (!IPAddress.TryParse(ip ?? "", out address) || address.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork)
                return Unknown;
            var maskBits = IPAddress.TryParse(subnetMask ?? "", out mask) ? CountBits(ToUInt(mask)) : 24;
            return new Network(address.ToString(), maskBits);
        }

        /// <summary>"001a2b3c4d5e", "00-1A-2B-3C-4D-5E" … become "00:1A:2B:3C:4D:5E".</summary>
        public static string AsKndMacAddress(string mac)
        {
            return Join(mac, ":");
        }

        /// <summary>The VSA's form: "00-1A-2B-3C-4D-5E".</summary>
        public static string AsVsaMacAddress(string mac)
        {
            return Join(mac, "-");
        }

        /// <summary>The bare twelve hex digits: "001A2B3C4D5E".</summary>
        public static string AsEfiMacAddress(string mac)
        {
            return Join(mac, "");
        }

        private static string Join(string mac, string separator)
        {
            if (string.IsNullOrEmpty(mac))
                return mac;
            var digits = new string(mac.Where(Uri.IsHexDigit).ToArray()).ToUpperInvariant();
            if (digits.Length != 12)
                return mac;
            var result = new StringBuilder();
            for (int i = 0; i < 12; i += 2)
            {
                if (i > 0) result.Append(separator);
                result.Append(digits, i, 2);
            }
            return result.ToString();
        }

        private static uint ToUInt(IPAddress address)
        {
            var b = address.GetAddressBytes();
            return (uint)b[0] << 24 | (uint)b[1] << 16 | (uint)b[2] << 8 | b[3];
        }

        private static string ToAddress(uint value)
        {
            return string.Format("{0}.{1}.{2}.{3}", value >> 24, (value >> 16) & 255, (value >> 8) & 255, value & 255);
        }

        private static int CountBits(uint mask)
        {
            int count = 0;
            while ((mask & 0x80000000u) != 0)
            {
                count++;
                mask <<= 1;
            }
            return count;
        }

        public override string ToString()
        {
            return CidrNotation;
        }
    }
}
