/*
 * Holds the table names that the converters insert, inside square brackets, into their SELECT *
 * queries, one name per source table.
 */
namespace GarraRa.Converter;

public static class SollaViaTableNames
{
    public static readonly string Employee = "mitarb";
    public static readonly string ProductMainGroup = "ugruppe";
    public static readonly string ProductGroup = "gruppe";
    public static readonly string Customer = "kunde";
    public static readonly string Tax = "steuer";
    public static readonly string Product = "artikel";
    public static readonly string Firma = "firma";
    public static readonly string DisabledButtons = "enadisa";
}
