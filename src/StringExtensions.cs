/*
 * Converts a database value to text, with DBNull giving an empty string.
 */
using System;

namespace GarraRa;

public static class StringExtensions
{
    public static string ValidateDbNullToString(this object input)
    {
        return input == DBNull.Value ? string.Empty : input.ToString() ?? string.Empty;
    }
}
