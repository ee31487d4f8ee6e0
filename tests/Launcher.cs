using System.Diagnostics;
using System.IO;

/// <summary>Runs the launcher (stubs/launcher) as a user would: launcher [-D...] ClassName [args].</summary>
static class Launcher
{
    public static Process Start(params string[] args)
    {
        var info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, RedirectStandardInput = true };
        info.ArgumentList.Add(Path.Combine(System.AppContext.BaseDirectory, "launcher.dll"));
        foreach (string a in args) info.ArgumentList.Add(a);
        return Process.Start(info);
    }

    public static (int exit, string output) Run(params string[] args)
    {
        using Process p = Start(args);
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return (p.ExitCode, output);
    }
}
