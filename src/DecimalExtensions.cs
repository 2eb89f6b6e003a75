using System;
using System.Globalization;

namespace GarraRa;

public static class DecimalExtensions
{
    /// <summary>
    /// Reads a database value as a decimal; null, DBNull, unparsable text and failed conversions
    /// all give 0.
    /// </summary>
    public static decimal ValidateDbNullToDecimal(this object input)
    {
        try
        {
            if (input == null || input == DBNull.Value) return 0;

            if (input is string s)
            {
                // Invariant culture is tried first so "1.5" is read as 1.5 whatever the machine's
                // settings are; it takes no thousands separator, so "1,5" is left to local settings.
                if (decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal result))
                    return result;

                // Falls back to local settings, so "1,5" gives 1.5 on a machine whose decimal
                // separator is a comma.
                if (decimal.TryParse(s, CultureInfo.CurrentCulture, out decimal resultLocal))
                    return resultLocal;

                return 0;
            }
            // Non-text values such as double or int go through Convert, which throws on overflow
            // or bad types; the catch turns that into 0.
            return Convert.ToDecimal(input);
        }
        catch (Exception)
        {
            return 0;
        }
    }
}
