/*
 * Runs the whole export through the wizard UI against a seeded till database. It checks the
 * written CSV files, the counts kept in the MigrationContext, and the changes made to the till's
 * tables. Export drives the window from the confirmation page and blocks until the progress page
 * reports it is finished. AssertCounts is shared with the migration tests.
 */
using Avalonia.Headless.XUnit;
using GarraRa.Models;
using GarraRa.Ui.Wizard.Finish;
using GarraRa.Ui.Wizard.Progress;
using Xunit;

namespace GarraRa.Tests;

public class ExportTests
{
    /// <summary>Runs the export from the confirmation page as the user does and waits for its end.</summary>
    public static ProgressPageVm Export(TillDatabase till, params string[] args)
    {
        var window = TestApp.AtConfirmationPage(till.Path, till.ExportFolder, args);
        window.Click("Jetzt exportieren");
        var progress = Assert.IsType<ProgressPageVm>(window.Vm().CurrentPage);
        // WaitFor runs the UI dispatcher's jobs while polling, so the export's UI work can
        // progress on this thread.
        TestApp.WaitFor(() => progress.IsFinished);
        return progress;
    }

    public static void AssertCounts(MigrationContext context)
    {
        // Order: main groups, groups, taxes, products, employees, customers.
        Assert.Equal(
            (2, 2, 3, 3, 2, 2),
            (context.ExportMainProductGroupsCount, context.ExportProductGroupsCount, context.ExportTaxesCount,
                context.ExportProductsCount, context.ExportEmployeesCount, context.ExportCustomersCount));
    }

    private static string[] Lines(TillDatabase till, string file) =>
        File.ReadAllLines(Path.Combine(till.ExportFolder, file));

    [AvaloniaFact]
    public void DebugExportWritesTheSixFilesAndDisablesTheCashierFunctionsOnly()
    {
        var till = new TillDatabase();
        // -d sets IsDebug, as StartTests checks. In this run TSE_Konfig ends as 1 on both firma
        // rows, while the run in MigrationTests without the flag ends with 3.
        var progress = Export(till, "-d");

        // Text with a trailing space is written in double quotes, while text without one is not.
        Assert.Equal(["Number;Name", "0;Getränke kalt", "1;\"Lebensmittel \""], Lines(till, "product-main-groups.csv"));
        Assert.Equal(["Id;MainGroupId;Name", "0;0;\"Säfte \"", "1;1;\"Brot \""], Lines(till, "product-groups.csv"));
        Assert.Equal(["Id;Rate;VatName;IdPosCloud;OldSollaviaId", "3;19;Normal;10000;1", "2;7;Ermäßigt;20000;2", "1;0;Steuerfrei;50000;3"],
            Lines(till, "vat-rates.csv"));
        // Decimals use a comma, as in 2,5 for a quantity, and the third product has no group, so
        // its group id and group name columns are empty.
        Assert.Equal(
        [
            "Id;Name;SecondaryName;Price1;Price2;Price3;Price4;PurchasePrice;ProductGroupId;ProductGroupName;VatRate;VatId;ScanCodes;Unit;Quantity;SalesUnit;IsEligibleForDiscount;IsNegative;IsScaleItem;TareWeightInGrams",
            "1001;Apfelsaft;1 l;1,99;1,89;1,79;1,69;0,85;0;\"Säfte \";7;20000;4001,4002;Stk;24;Stk;True;False;False;0",
            "1002;Roggenbrot;;3,5;0;0;0;1,2;1;\"Brot \";7;20000;;kg;2,5;kg;False;False;True;15",
            "1003;Pfand;;0,25;0;0;0;0;;;19;10000;2003;Stk;0;Stk;False;True;False;0"
        ], Lines(till, "products.csv"));
        Assert.Equal(["Id;Name;SignOnCode", "0;Anna Meier;1111", "1;\"Chef \";9999"], Lines(till, "cashiers.csv"));
        Assert.Equal(
        [
            "Id;Salutation;Firstname;Lastname;Street;Country;PostCode;Phone;Mobile;City;Email;UstId",
            "10001;Herr;Peter;Schmidt;Hauptstr. 1;DE;10115;030 123;0170 1;Berlin;p.schmidt@example.com;",
            "10002;Firma;;Bäckerei Korn;Mühlweg 3;DE;80331;;;München;;DE123456789"
        ], Lines(till, "customers.csv"));

        AssertCounts(progress.Context);
        Assert.Equal("SV-1001", progress.Context.Seriennummer);
        // Six enadisa rows, three controls for each of tills 0 and 1, end up disabled on the Kasse
        // form.
        Assert.Equal(
            ["0|Command3D14", "0|c3bar", "0|c3cards", "1|Command3D14", "1|c3bar", "1|c3cards"],
            till.Rows("SELECT kasse, control FROM enadisa WHERE form = 'Kasse' AND disa = 1 AND endisnix = 4 ORDER BY kasse, control"));
        Assert.Equal(["1", "1"], till.Rows("SELECT TSE_Konfig FROM firma"));
        Assert.Equal("Export abgeschlossen!", progress.StatusText);
    }

    [AvaloniaFact]
    public void ExportOfAFileThatIsNoDatabaseShowsTheErrorAndNoSummary()
    {
        var till = new TillDatabase();
        // Overwrites the seeded file with plain text, so opening it as a database fails during the
        // export.
        File.WriteAllText(till.Path, "no database");
        var window = TestApp.AtConfirmationPage(till.Path, till.ExportFolder, "-d");
        window.Click("Jetzt exportieren");

        var progress = Assert.IsType<ProgressPageVm>(window.Vm().CurrentPage);
        // The failure shows only in the status text, and IsFinished stays false, so no summary is
        // reached.
        TestApp.WaitFor(() => progress.StatusText.StartsWith("Export fehlgeschlagen"));
        Assert.False(progress.IsFinished);
    }
}
