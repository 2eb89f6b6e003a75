/*
 * Points NLog at GarraRa.log in the log folder for every logger, then starts the Avalonia app,
 * with platform detection and trace logging, under a classic desktop lifetime.
 */
using System;
using System.IO;
using Avalonia;
using NLog;
using GarraRa.Services;

namespace GarraRa;

internal static class Program
{
    [STAThread]
    public static void Main(string[] args)
    {
        LogManager.Setup().LoadConfiguration(builder =>
            builder.ForLogger().WriteToFile(Path.Combine(DirectoriesAndFiles.Log, "GarraRa.log")));

        BuildAvaloniaApp().StartWithClassicDesktopLifetime(args);
    }

    public static AppBuilder BuildAvaloniaApp()
        => AppBuilder.Configure<App>()
            .UsePlatformDetect()
            .LogToTrace();
}
