using System.Diagnostics;
using LiveApi;
using Microsoft.AspNetCore.Builder;

// roomState's two slow tests wait for its 60 s timer side by side with the other classes.
[assembly: CollectionBehavior(MaxParallelThreads = 4)]

namespace LiveHelper.Tests;

// Starts the stand-in for the live API service on a loopback port and runs the built programs with
// mono as the host does, with their obs-studio folder under a temporary XDG_CONFIG_HOME.
public sealed class Harness : IDisposable
{
    static readonly string Root = FindRoot(AppContext.BaseDirectory);
    static readonly string Configuration = new DirectoryInfo(AppContext.BaseDirectory).Parent!.Name;

    public readonly LiveService Service = new(AppContext.BaseDirectory);
    public readonly string Home = Directory.CreateTempSubdirectory().FullName;
    public readonly string ApiUrl;
    readonly WebApplication app;

    public string ObsFolder => Path.Combine(Home, "obs-studio");

    public Harness()
    {
        Directory.CreateDirectory(ObsFolder);
        app = LiveApi.Program.Build(["--urls", "http://127.0.0.1:0"], Service);
        app.StartAsync().Wait();
        ApiUrl = app.Urls.First() + "/api";
    }

    static string FindRoot(string folder) =>
        File.Exists(Path.Combine(folder, "LiveHelper.slnx")) ? folder : FindRoot(Path.GetDirectoryName(folder.TrimEnd('/'))!);

    public Process Start(string folder, string exe, params string[] args)
    {
        var info = new ProcessStartInfo("mono") { UseShellExecute = false };
        info.ArgumentList.Add(Path.Combine(Root, folder, "bin", Configuration, "net48", exe));
        foreach (var arg in args)
            info.ArgumentList.Add(arg);
        info.Environment["XDG_CONFIG_HOME"] = Home;
        info.Environment["LIVE_API_URL"] = ApiUrl;
        return Process.Start(info)!;
    }

    public Process StartRoomState(params string[] args) => Start("002_roomState", "roomState.exe", args);

    // The exit code as the host reads it, one byte: -1 reads 255 and -100 reads 156.
    public int VellaRia(params string[] args)
    {
        using var process = Start("001_barrage", "VellaRia.exe", args);
        Assert.True(process.WaitForExit(60_000));
        return process.ExitCode;
    }

    public void LogIn() => Assert.Equal(0, VellaRia("1", "anchor", "anchor123"));

    public void WriteDataIni(string userId, string liveRoomId) =>
        File.WriteAllText(Path.Combine(ObsFolder, "data.ini"), "[root]\nisLogin=True\nsession_key=k\nuser_id=" + userId +
            "\nlive_room_id=" + liveRoomId + "\nuser_secret_key=s\npush_url=\nuser_name=anchor\nhead_url=\n");

    public Dictionary<string, string> DataIni() =>
        File.ReadAllLines(Path.Combine(ObsFolder, "data.ini")).Where(l => l.Contains('='))
            .ToDictionary(l => l[..l.IndexOf('=')], l => l[(l.IndexOf('=') + 1)..]);

    public void Dispose()
    {
        app.StopAsync().Wait();
        Directory.Delete(Home, true);
    }
}
