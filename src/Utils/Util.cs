using System;
using System.Globalization;

namespace ElbeRix.Flow.Client.CE2.Utils
{
    public static class Util
    {
        /// <summary>
        /// Parses a number in the current culture; null when the text is no number.
        /// </summary>
        public static Decimal? TryParseToDecimal(string s)
        {
            decimal value;
            if (Decimal.TryParse(s, NumberStyles.Number, CultureInfo.CurrentCulture, out value))
                return value;
            return null;
        }
    }
}
