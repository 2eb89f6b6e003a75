/*
 * Drives the real App under Avalonia's headless platform, which the assembly attribute registers
 * for the test framework. Start builds the desktop lifetime and main window by hand. Type and
 * Click act on the first visible text box or matching button. Each then calls Refresh, which runs
 * queued UI jobs and layout, so the next step sees the page that the previous one led to.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Headless;
using Avalonia.Threading;
using Avalonia.VisualTree;
using GarraRa.Tests;
using GarraRa.Ui.Main;
using Xunit;

[assembly: AvaloniaTestApplication(typeof(TestApp))]

namespace GarraRa.Tests;

public static class TestApp
{
    public static AppBuilder BuildAvaloniaApp() =>
        AppBuilder.Configure<App>().UseHeadless(new AvaloniaHeadlessPlatformOptions());

    /// <summary>Starts App with a desktop lifetime as Program does and shows its main window.</summary>
    public static MainWindow Start(params string[] args)
    {
        var lifetime = new ClassicDesktopStyleApplicationLifetime { Args = args };
        var app = new App { ApplicationLifetime = lifetime };
        app.Initialize();
        app.OnFrameworkInitializationCompleted();
        var window = (MainWindow)lifetime.MainWindow!;
        window.Show();
        Refresh(window);
        return window;
    }

    /// <summary>Walks from the start to the confirmation page with the given paths typed in.</summary>
    public static MainWindow AtConfirmationPage(string database, string folder, params string[] args)
    {
        var window = Start(args);
        window.Type(database);
        window.Click("Weiter");
        window.Type(folder);
        window.Click("Weiter");
        return window;
    }

    public static void WaitFor(Func<bool> condition)
    {
        // Polls for at most 20 seconds, running dispatcher jobs between checks, then asserts the
        // condition so a timeout fails the test.
        var until = DateTime.Now.AddSeconds(20);
        while (!condition() && DateTime.Now < until)
        {
            Dispatcher.UIThread.RunJobs();
            Thread.Sleep(10);
        }
        Assert.True(condition());
    }

    public static MainWindowViewModel Vm(this Window window) => (MainWindowViewModel)window.DataContext!;

    public static void Refresh(Window window)
    {
        // Jobs run both before and after layout, so work queued on either side is done before the
        // test reads the visual tree.
        Dispatcher.UIThread.RunJobs();
        window.UpdateLayout();
        Dispatcher.UIThread.RunJobs();
    }

    public static T Find<T>(this Window window, Func<T, bool>? match = null) where T : Control =>
        window.GetVisualDescendants().OfType<T>().First(c => c.IsEffectivelyVisible && (match?.Invoke(c) ?? true));

    /// <summary>Types into the page's path box.</summary>
    public static void Type(this Window window, string text)
    {
        window.Find<TextBox>().Text = text;
        Refresh(window);
    }

    public static void Click(this Window window, string content)
    {
        var button = window.Find<Button>(b => Equals(b.Content, content));
        // Runs the button's command directly instead of simulating a pointer click.
        button.Command!.Execute(button.CommandParameter);
        Refresh(window);
    }
}
