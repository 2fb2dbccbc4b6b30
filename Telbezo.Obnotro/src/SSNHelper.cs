namespace Telbezo.Obnotro
{
    /// <summary>
    /// Checks an Austrian social security number: ten digits, the fourth is the check digit, the
    /// last six are the birth date.
    /// </summary>
    public static class SSNHelper
    {
        private static readonly int[] weights = { 3, 7, 9, 0, 5, 8, 4, 2, 1, 6 };

        public static bool IsValid(string ssn)
        {
            if (ssn == null || ssn.Length != 10 || !ssn.All(char.IsAsciiDigit))
                return false;

            var sum = 0;
            for (var i = 0; i < 10; i++)
                sum += (ssn[i] - '0') * weights[i];

            // A remainder of 10 can not be a check digit, so such serial numbers are never issued.
            var check = sum % 11;
            return check != 10 && check == ssn[3] - '0';
        }
    }
}
