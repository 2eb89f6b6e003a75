/*
 * Checks the converters that turn the till's rows into models, and the DBNull-aware value readers.
 * Most tests feed them single in-memory records. Record builds an IDataRecord from column and
 * value pairs. ProductRecord fixes every product column except the group mark, the VAT mark, the
 * discount flag and the five barcode columns. Groups and Taxes are the lookup lists that ToProduct
 * links against. The VAT test and the missing-database test go through DatabaseConnection; the
 * rest call the static converters directly.
 */
using System.Data;
using System.Globalization;
using GarraRa.Converter;
using GarraRa.Models;
using GarraRa.Services.OleDbDatabaseConnection;
using Xunit;

namespace GarraRa.Tests;

public class ConverterTests
{
    /// <summary>One record with the given columns, read as the converters read the till's rows.</summary>
    private static IDataRecord Record(params (string Column, object? Value)[] columns)
    {
        var table = new DataTable();
        foreach (var (column, _) in columns)
            table.Columns.Add(column, typeof(object));
        // Each column is typed object so any value fits, and a null becomes DBNull.Value, which is
        // how a database reader reports an empty field.
        table.Rows.Add(columns.Select(c => c.Value ?? DBNull.Value).ToArray());
        var reader = table.CreateDataReader();
        // Read moves onto the single row, so the returned reader already stands on it as a record.
        reader.Read();
        return reader;
    }

    /// <summary>
    /// barcodes must hold at least five entries: index 0 goes to barcodenr and 1 to 4 go to bar1 to
    /// bar4.
    /// </summary>
    private static IDataRecord ProductRecord(string group, string vat, bool noDiscount, params string?[] barcodes)
    {
        (string, object?)[] columns =
        [
            ("anr", "1"), ("artbez", "Saft"), ("bez2", null), ("vkpreis", 1.5), ("preis1", null), ("preis2", null),
            ("preis3", null), ("ekpreis", null), ("artgruppe", group), ("artmwst", vat), ("me", "Stk"), ("aktbest", null),
            ("keinRabatt", noDiscount), ("minusart", null), ("waage", null), ("tara", null),
            ("barcodenr", barcodes[0]), ("bar1", barcodes[1]), ("bar2", barcodes[2]), ("bar3", barcodes[3]), ("bar4", barcodes[4])
        ];
        return Record(columns);
    }

    /// <summary>
    /// The name ends in a space, and the tests expect that space to reach the product unchanged.
    /// </summary>
    private static readonly List<ProductGroup> Groups = [new() { Id = 4, Mark = "SA", Name = "Säfte " }];
    /// <summary>
    /// The VAT is found by OldSollaviaId "2", which matches the artmwst column, not by its rate.
    /// </summary>
    private static readonly List<Vat> Taxes = [new() { OldSollaviaId = "2", Rate = 7, IdPosCloud = 20000 }];

    [Fact]
    public async Task VatRatesMapToTheTargetTaxIds()
    {
        var till = new TillDatabase();
        // Replaces the seeded steuer rows with five rates so the result covers each mapping case.
        till.Execute("DELETE FROM steuer; INSERT INTO steuer VALUES (1, 'a', 19), (2, 'b', 7), (3, 'c', 5), (4, 'd', 0), (5, 'e', 16)");
        await using var connection = new DatabaseConnection(till.ConnectionString);
        connection.Open();

        var taxes = await new VatConverter(connection).Convert();

        // Worked: 19 and 16 both land on 10000 with IdNorletro 3, 7 and 5 both land on 20000 with
        // 2, and 0 lands on 50000 with 1, in the order of the rows.
        Assert.Equal(
            [(10000, 3, 19m), (20000, 2, 7m), (20000, 2, 5m), (50000, 1, 0m), (10000, 3, 16m)],
            taxes!.Select(t => (t.IdPosCloud, t.IdNorletro, t.Rate)));
    }

    [Fact]
    public void ProductScanCodesDropBlanksAndKeepRepeatsOnce()
    {
        // Barcodes "123", "", "123", "456" and null give "123,456": the empty and null slots are
        // dropped and the repeated 123 is kept once.
        var product = ProductConverter.ToProduct(ProductRecord("SA", "2", false, "123", "", "123", "456", null), Groups, Taxes);
        Assert.Equal("123,456", product.ScanCodes);
    }

    [Theory]
    [InlineData(true, false)]
    [InlineData(false, true)]
    public void ProductDiscountFlagIsTheInverseOfKeinRabatt(bool keinRabatt, bool eligible)
    {
        var product = ProductConverter.ToProduct(ProductRecord("SA", "2", keinRabatt, null, null, null, null, null), Groups, Taxes);
        Assert.Equal(eligible, product.IsEligibleForDiscount);
    }

    [Fact]
    public void ProductLinksItsGroupAndVatByMark()
    {
        var product = ProductConverter.ToProduct(ProductRecord("SA", "2", false, null, null, null, null, null), Groups, Taxes);
        Assert.Equal((4, "Säfte ", 7m, 20000), (product.ProductGroupId, product.ProductGroupName, product.VatRate, product.VatId));
    }

    [Fact]
    public void ProductWithAnUnmatchedGroupAndVatGetsNoNameAndNoVat()
    {
        // Neither "XX" nor "9" matches a list entry, so group id, rate and VAT id stay null and
        // the group name is empty rather than null.
        var product = ProductConverter.ToProduct(ProductRecord("XX", "9", false, null, null, null, null, null), Groups, Taxes);
        Assert.Equal((null, "", null, null), (product.ProductGroupId, product.ProductGroupName, product.VatRate, product.VatId));
    }

    [Fact]
    public void GroupLinksItsMainGroupByMarkAndAnUnmatchedMarkToNone()
    {
        List<ProductMainGroup> mainGroups = [new() { Id = 0, Mark = "G" }, new() { Id = 1, Mark = "L" }];
        // The group's Id comes from the second argument, not from the record. "L" matches the main
        // group with Id 1, while "X" matches none and leaves MainGroupId null.
        var group = ProductGroupConverter.ToProductGroup(Record(("grpkz", "BR"), ("grpbez", "Brot"), ("ugruppe", "L")), 7, mainGroups);
        var unmatched = ProductGroupConverter.ToProductGroup(Record(("grpkz", "OB"), ("grpbez", "Obst"), ("ugruppe", "X")), 8, mainGroups);
        Assert.Equal((7, 1, "BR", "Brot "), (group.Id, group.MainGroupId, group.Mark, group.Name));
        Assert.Null(unmatched.MainGroupId);
    }

    [Fact]
    public void MainGroupAndEmployeeNamesJoinTheirTwoParts()
    {
        // The main group name joins grptext and the null bem with a space, giving "Getränke ". The
        // employee name joins first and last name with one space.
        var mainGroup = ProductMainGroupConverter.ToProductMainGroup(Record(("grpkz", "G"), ("grptext", "Getränke"), ("bem", null)), 0);
        var employee = EmployeeConverter.ToEmployee(Record(("makz", "AM"), ("vorname", "Anna"), ("name", "Meier"), ("passwort", "1")), 3);
        Assert.Equal("Getränke ", mainGroup.Name);
        Assert.Equal((3, "AM", "Anna Meier", "1"), (employee.Id, employee.Mark, employee.Name, employee.SignOnCode));
    }

    [Theory]
    [InlineData("yes", true)]
    [InlineData(true, true)]
    [InlineData("2", false)]
    [InlineData(null, false)]
    public void BoolReaderKnowsTheFlagWords(object? value, bool expected)
    {
        // The word "yes" and boolean true read as true, while the text "2" and DBNull read as
        // false.
        Assert.Equal(expected, (value ?? DBNull.Value).ValidateDbNullToBool());
    }

    [Theory]
    [InlineData("1.5", 1.5)]
    [InlineData("1,5", 1.5)]
    [InlineData(2.25, 2.25)]
    [InlineData("x", 0)]
    [InlineData(null, 0)]
    public void DecimalReaderTakesInvariantThenLocalText(object? value, double expected)
    {
        // German culture makes "1,5" parse only through the local culture once the invariant
        // attempt fails. "x" and DBNull both give 0.
        CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("de-DE");
        Assert.Equal((decimal)expected, (value ?? DBNull.Value).ValidateDbNullToDecimal());
    }

    [Theory]
    [InlineData("42", 42)]
    [InlineData(3.5, 4)]
    [InlineData("3.0", 0)]
    [InlineData(null, 0)]
    public void IntReaderReadsTextAndNumbers(object? value, int expected)
    {
        // 3.5 rounds to 4, while the text "3.0" does not parse as an integer and gives 0, as
        // DBNull does.
        Assert.Equal(expected, (value ?? DBNull.Value).ValidateDbNullToInteger());
    }

    [Fact]
    public async Task OpeningAMissingDatabaseReportsError()
    {
        // The file does not exist, and the connection opens read-write without creating files, so
        // Open returns Error.
        await using var connection = new DatabaseConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=/no/such/till.mdb");
        Assert.Equal(ActionResults.Error, connection.Open());
    }
}
