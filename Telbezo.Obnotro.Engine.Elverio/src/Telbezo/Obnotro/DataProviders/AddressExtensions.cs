namespace Telbezo.Obnotro.DataProviders
{
    public static class AddressExtensions
    {
        /// <summary>
        /// Splits a configured "host:port" into its two parts; "host" alone gives a null port.
        /// Null or empty gives (null, null).
        /// </summary>
        public static (string address, int? port) GetAddressAndPort(this string? value)
        {
            if (string.IsNullOrEmpty(value))
                return (null, null);

            var parts = value.Split(':', 2);
            return (parts[0], parts.Length > 1 && int.TryParse(parts[1], out var port) ? port : null);
        }
    }
}
