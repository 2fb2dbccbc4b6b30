using System.Globalization;

namespace Telbezo.Obnotro.DataProviders
{
    public static class AddressExtensions
    {
        /// <summary>
        /// Splits a configured "host:port" into its two parts; "host" alone, or a part after the
        /// last ':' that is not a port number, gives a null port. An IPv6 address is written in
        /// brackets ("[::1]:2575"). Null or empty gives (null, null).
        /// </summary>
        public static (string address, int? port) GetAddressAndPort(this string? value)
        {
            value = value?.Trim();
            if (string.IsNullOrEmpty(value))
                return (null, null);

            var colon = value.LastIndexOf(':');
            if (colon > 0 && (value.IndexOf(':') == colon || value[colon - 1] == ']'))
            {
                if (int.TryParse(value[(colon + 1)..], NumberStyles.None, CultureInfo.InvariantCulture, out var port)
                    && port is > 0 and <= 65535)
                    return (value[..colon].Trim('[', ']'), port);
            }

            return (value.Trim('[', ']'), null);
        }
    }
}
