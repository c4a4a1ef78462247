using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

/// <summary>
/// Runs the built host as a child process on a save folder with a command script, as a player would.
/// </summary>
public sealed class HostRun : IDisposable
{
    public string Data { get; } = Path.Combine(Path.GetTempPath(), "cats-" + Guid.NewGuid().ToString("N"));

    public HostRun() { Directory.CreateDirectory(Data); }

    /// <summary>Plays the script (one command a line) and returns everything the host printed.
    /// env: extra environment variables for the host (they override LANG too).</summary>
    public string Play(string script, int seed = 1, IDictionary<string, string> env = null)
    {
        string file = Path.Combine(Data, "script.txt");
        File.WriteAllText(file, script);
        string host = Path.Combine(AppContext.BaseDirectory, "host.dll");
        var info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
        foreach (string a in new[] { host, "--data", Data, "--seed", seed.ToString(), "--script", file }) info.ArgumentList.Add(a);
        info.Environment["LANG"] = "ja_JP.UTF-8";
        if (env != null) foreach (var e in env) info.Environment[e.Key] = e.Value;
        using (var p = Process.Start(info))
        {
            var err = p.StandardError.ReadToEndAsync();
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output + err.Result;
        }
    }

    /// <summary>The saved PlayerPrefs file, as the host left it at quit.</summary>
    public string Prefs
    {
        get
        {
            string path = Path.Combine(Data, "playerprefs.txt");
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }
    }

    public void Dispose()
    {
        try { Directory.Delete(Data, true); } catch (IOException) { }
    }
}
