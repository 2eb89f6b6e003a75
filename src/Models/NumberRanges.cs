/*
 * Holds the customer and supplier number bounds and the tax code values.
 */
namespace GarraRa.Models;

public enum NumberRanges
{
    CustomerStart = 10000,
    CustomerEnd = 69999,
    SupplierStart = 70000,
    SupplierEnd = 99999,
    /// <summary>
    /// Has the same value as CustomerStart, so Enum.ToString may return either name.
    /// </summary>
    StandardTax = 10000,
    ReducedTax = 20000,
    Untaxable = 50000
}
