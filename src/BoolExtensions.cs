/*
 * Turns a database value into a bool. Null, DBNull and any text not in the true/false, 1/0, Y/N,
 * YES/NO, T/F pairs give false.
 */
using System;

namespace GarraRa;

public static class BoolExtensions
{
    public static bool ValidateDbNullToBool(this object input)
    {
        if (input == null || input is DBNull) return false;

        // ToUpper makes the match case-insensitive, so "yes" and "Yes" both give true.
        string raw = (input.ToString() ?? "").ToUpper();
        
        switch (raw)
        {
            case "TRUE": return true;
            case "FALSE": return false;
            case "1": return true;
            case "0": return false;
            case "Y": return true;
            case "N": return false;
            case "YES": return true;
            case "NO": return false;
            case "T": return true;
            case "F": return false;
            default: return false;
        }
    }
}
