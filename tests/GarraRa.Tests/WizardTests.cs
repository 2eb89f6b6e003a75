/*
 * Walks the wizard's pages in the headless window. The database and export-folder pages must
 * refuse empty or missing paths with a notification and stay put, accept existing paths, and allow
 * going back. The steps list must track visibility and completion, the summary page must show the
 * context's counts, and the About page must hide and restore the steps list. The test assembly's
 * own file serves as an existing database path, and the temp folder as an existing export folder.
 */
using Avalonia.Controls;
using Avalonia.Controls.Notifications;
using Avalonia.Headless.XUnit;
using Avalonia.VisualTree;
using GarraRa.Models;
using GarraRa.Ui.InfoDialog;
using GarraRa.Ui.Main;
using GarraRa.Ui.Wizard.Confirmation;
using GarraRa.Ui.Wizard.ExportDatabase;
using GarraRa.Ui.Wizard.ExportSelection;
using GarraRa.Ui.Wizard.Finish;
using GarraRa.Ui.Wizard.Progress;
using Xunit;

namespace GarraRa.Tests;

public class WizardTests
{
    private static readonly string ExistingFile = typeof(WizardTests).Assembly.Location;
    private static readonly string ExistingFolder = Path.GetTempPath();

    /// <summary>
    /// Reads the notifications off the notification cards in the window's visual tree.
    /// </summary>
    private static IEnumerable<INotification> Notifications(Window window) =>
        window.GetVisualDescendants().OfType<NotificationCard>().Select(card => card.Content).OfType<INotification>();

    /// <summary>
    /// Ends on the export-folder page, since the test assembly's file passes the database page's
    /// existence check.
    /// </summary>
    private static MainWindow AtExportFolderPage()
    {
        var window = TestApp.Start();
        window.Type(ExistingFile);
        window.Click("Weiter");
        return window;
    }

    [AvaloniaTheory]
    [InlineData("", "Keine Datenbank ausgewählt")]
    [InlineData("/no/such/till.mdb", "Nicht gefunden")]
    public void DatabasePageNotifiesAndStaysWithoutAnExistingFile(string path, string title)
    {
        var window = TestApp.Start();
        window.Type(path);
        window.Click("Weiter");

        Assert.IsType<ExportDatabasePageVm>(window.Vm().CurrentPage);
        // An empty path and a missing path are told apart by the notification title.
        Assert.Contains(Notifications(window), n => n.Title == title);
    }

    [AvaloniaFact]
    public void DatabasePageGoesOnToTheExportFolderPageWithAnExistingFile()
    {
        var window = AtExportFolderPage();

        var page = Assert.IsType<ExportSelectionPageVm>(window.Vm().CurrentPage);
        // The typed path is stored on the shared context as given.
        Assert.Equal(ExistingFile, page.Context.DatabasePath);
    }

    [AvaloniaTheory]
    [InlineData("", "Kein Exportpfad ausgewählt")]
    [InlineData("/no/such/folder", "Exportpfad nicht gefunden")]
    public void ExportFolderPageNotifiesAndStaysWithoutAnExistingFolder(string path, string title)
    {
        var window = AtExportFolderPage();
        window.Type(path);
        window.Click("Weiter");

        Assert.IsType<ExportSelectionPageVm>(window.Vm().CurrentPage);
        Assert.Contains(Notifications(window), n => n.Title == title);
    }

    [AvaloniaFact]
    public void ExportFolderPageGoesOnWithAnExistingFolderAndBackToTheDatabasePage()
    {
        var window = TestApp.AtConfirmationPage(ExistingFile, ExistingFolder);
        Assert.IsType<ConfirmationPageVm>(window.Vm().CurrentPage);

        // Two steps back: from confirmation to the export folder page, then to the database page.
        window.Click("Zurück");
        window.Click("Zurück");
        Assert.IsType<ExportDatabasePageVm>(window.Vm().CurrentPage);
    }

    [AvaloniaFact]
    public void ConfirmationPageShowsBothPathsAndStartsTheProgressPage()
    {
        var till = new TillDatabase();
        // A seeded till is used because the click below starts a real export, which the test waits
        // out.
        var window = TestApp.AtConfirmationPage(till.Path, till.ExportFolder, "-d");

        var shown = window.GetVisualDescendants().OfType<SelectableTextBlock>().Select(t => t.Text).ToList();
        Assert.Contains(till.Path, shown);
        Assert.Contains(till.ExportFolder, shown);

        window.Click("Jetzt exportieren");
        var progress = Assert.IsType<ProgressPageVm>(window.Vm().CurrentPage);
        TestApp.WaitFor(() => progress.IsFinished);
    }

    [AvaloniaFact]
    public void StepsListMarksDoneCurrentAndHiddenStepsForwardAndBack()
    {
        var window = TestApp.AtConfirmationPage(ExistingFile, ExistingFolder);
        var steps = window.Vm().Steps;
        // On the confirmation page the first three of five steps are visible and the first two are
        // completed. One step back hides the third and clears the second's completion.
        Assert.Equal([true, true, true, false, false], steps.Select(s => s.IsVisible));
        Assert.Equal([true, true, false, false, false], steps.Select(s => s.IsCompleted));

        window.Click("Zurück");
        Assert.Equal([true, true, false, false, false], steps.Select(s => s.IsVisible));
        Assert.Equal([true, false, false, false, false], steps.Select(s => s.IsCompleted));
    }

    [AvaloniaFact]
    public void SummaryPageShowsTheCountsOfTheMigrationContext()
    {
        var window = TestApp.Start();
        // The first page's context gets the distinct counts 101 to 108, so each number shown can
        // only come from one field.
        var context = ((ExportDatabasePageVm)window.Vm().CurrentPage).Context;
        context.ExportProductsCount = 101;
        context.ExportProductGroupsCount = 102;
        context.ExportMainProductGroupsCount = 103;
        context.ExportTaxesCount = 104;
        context.ExportCustomersCount = 105;
        context.ExportSuppliersCount = 106;
        context.ExportEmployeesCount = 107;
        context.ExportBarcodesCount = 108;

        // The summary page is pushed directly, without running an export.
        window.Vm().NavigateNext(new FinishPageVm(context));
        TestApp.Refresh(window);

        var shown = window.Find<FinishPageView>().GetVisualDescendants().OfType<TextBlock>().Select(t => t.Text).ToList();
        // Checks only that each number appears among the page's text blocks, not which label it
        // sits beside.
        Assert.All(Enumerable.Range(101, 8), count => Assert.Contains(count.ToString(), shown));
    }

    [AvaloniaFact]
    public void AboutPageShowsVersionAndComponentsAndClosesBackWithTheStepsList()
    {
        var window = TestApp.Start();
        window.Click("About");

        var about = Assert.IsType<InfoDialogVm>(window.Vm().CurrentPage);
        // The steps list is hidden while the About page is shown.
        Assert.False(window.Vm().IsStepsListVisible);
        var view = window.Find<InfoDialogView>();
        Assert.Contains(view.GetVisualDescendants().OfType<TextBlock>(), t => t.Text == "Version " + about.VersionNumber);
        Assert.NotEmpty(about.VersionNumber);
        // Each component gets exactly one License link button.
        Assert.Equal(about.Components.Count, view.GetVisualDescendants().OfType<HyperlinkButton>().Count(b => Equals(b.Content, "License")));
        Assert.Contains(about.Components, c => c.Name == "Avalonia");

        // Close leads back to the database page here and shows the steps list again.
        window.Click("Close");
        Assert.IsType<ExportDatabasePageVm>(window.Vm().CurrentPage);
        Assert.True(window.Vm().IsStepsListVisible);
    }
}
