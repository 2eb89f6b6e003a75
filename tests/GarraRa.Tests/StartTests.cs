/*
 * Starts the app with and without -d and checks that the first page is the database page, that
 * IsDebug follows the flag, and that only the first step is visible.
 */
using Avalonia.Headless.XUnit;
using GarraRa.Ui.Wizard.ExportDatabase;
using Xunit;

namespace GarraRa.Tests;

public class StartTests
{
    [AvaloniaTheory]
    [InlineData(new[] { "-d" }, true)]
    [InlineData(new string[0], false)]
    public void StartShowsTheDatabasePageAndReadsTheDebugFlag(string[] args, bool isDebug)
    {
        var vm = TestApp.Start(args).Vm();

        var page = Assert.IsType<ExportDatabasePageVm>(vm.CurrentPage);
        Assert.Equal(isDebug, page.Context.IsDebug);
        Assert.True(vm.Steps[0].IsVisible);
        Assert.All(vm.Steps.Skip(1), step => Assert.False(step.IsVisible));
    }
}
