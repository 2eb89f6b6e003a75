/*
 * Runs the migration API as a child dotnet process on a free loopback port. The tests check that
 * an export reports the till's serial number to it and changes the till's TSE setting, and that
 * MigrationCaller reports failure on an error status or when nothing listens. The server is a
 * class fixture, so both tests share one process and its migrations.txt.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Avalonia.Headless.XUnit;
using GarraRa.Services.MigrationSender;
using Xunit;

namespace GarraRa.Tests;

/// <summary>The stand-in migration API as README starts it, in a folder of its own.</summary>
public sealed class MigrationApiServer : IDisposable
{
    private readonly Process _process;
    public string Folder { get; } = Directory.CreateTempSubdirectory("garrara-api-").FullName;
    public string Url { get; }

    public MigrationApiServer()
    {
        var port = FreePort();
        Url = $"http://127.0.0.1:{port}";
        _process = Process.Start(new ProcessStartInfo("dotnet", [Path.Combine(AppContext.BaseDirectory, "MigrationApi.dll"), port.ToString()])
        {
            WorkingDirectory = Folder,
            RedirectStandardOutput = true
        })!;
        // Reading the first output line blocks until the server is listening, so no test posts
        // before it is ready.
        Assert.StartsWith("Listening", _process.StandardOutput.ReadLine());
    }

    public static int FreePort()
    {
        // Port 0 lets the operating system pick a free port, which is released again on Stop for
        // the caller to use.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public void Dispose() => _process.Kill();
}

/// <summary>These tests set MIGRATION_API_URL, so they share one class and run one after another.</summary>
public class MigrationTests(MigrationApiServer server) : IClassFixture<MigrationApiServer>
{
    [AvaloniaFact]
    public void ExportReportsTheTillAndSwitchesOffItsTseSetting()
    {
        Environment.SetEnvironmentVariable("MIGRATION_API_URL", server.Url);
        var till = new TillDatabase();

        var progress = ExportTests.Export(till);

        // The shared file must hold exactly one serial number, so the other test only posts a body
        // the server rejects.
        Assert.Equal(["SV-1001"], File.ReadAllLines(Path.Combine(server.Folder, "migrations.txt")));
        Assert.Equal(["3", "3"], till.Rows("SELECT TSE_Konfig FROM firma"));
        Assert.Equal(["6"], till.Rows("SELECT COUNT(*) FROM enadisa"));
        ExportTests.AssertCounts(progress.Context);
    }

    [Fact]
    public async Task SendingFailsOnAnErrorStatusAndWhenNothingListens()
    {
        Environment.SetEnvironmentVariable("MIGRATION_API_URL", server.Url);
        // An empty serial number gets 400 from the server, which the caller reports as failure.
        Assert.False(await new MigrationCaller().SendMigrationData(""));

        Environment.SetEnvironmentVariable("MIGRATION_API_URL", $"http://127.0.0.1:{MigrationApiServer.FreePort()}");
        // A port that was just freed has no listener, so the request cannot connect.
        Assert.False(await new MigrationCaller().SendMigrationData("SV-1001"));
    }
}
