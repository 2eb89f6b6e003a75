/*
 * Converts a database value to int, giving 0 for null, DBNull, unparsable text or any exception;
 * strings try invariant culture first, then current culture.
 */
using System;
using System.Globalization;

namespace GarraRa;

public static class IntExtensions
{
    public static int ValidateDbNullToInteger(this object input)
    {
        try
        {
            if (input == null || input == DBNull.Value) return 0;
            
            if (input is string s)
            {
                if (int.TryParse(s, CultureInfo.InvariantCulture, out int result))
                    return result;
                
                if (int.TryParse(s, CultureInfo.CurrentCulture, out int resultLocal))
                    return resultLocal;
                    
                return 0;
            }
            // Non-string values go through Convert.ToInt32, which rounds, so 2.6 gives 3; an
            // overflow throws and becomes 0.
            return Convert.ToInt32(input);
        }
        catch (Exception)
        {
            return 0;
        }
    }
}
