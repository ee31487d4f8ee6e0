using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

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

    [DllImport("libc")] static extern int kill(int pid, int sig);

    /// <summary>SIGTERM, as a service manager stops a daemon.</summary>
    public static void Terminate(Process p) { kill(p.Id, 15); }

    /// <summary>A port that nothing listens on.</summary>
    public static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    public static (int exit, string output) Run(params string[] args)
    {
        using Process p = Start(args);
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return (p.ExitCode, output);
    }
}
