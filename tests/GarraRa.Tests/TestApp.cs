using Avalonia;
using Avalonia.Headless;
using GarraRa.Tests;

[assembly: AvaloniaTestApplication(typeof(TestApp))]

namespace GarraRa.Tests;

public static class TestApp
{
    public static AppBuilder BuildAvaloniaApp() =>
        AppBuilder.Configure<App>().UseHeadless(new AvaloniaHeadlessPlatformOptions());
}
