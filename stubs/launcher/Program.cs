// Stand-in for the JVM and for jsvc (Commons Daemon's host), doing their part and no more:
//   launcher [-Dname=value ...] ClassName [args ...]
// -D arguments become system properties. A class that implements
// org.apache.commons.daemon.Daemon gets init and start, and on SIGTERM or Ctrl+C stop and
// destroy; any other class has its static main(String[]) run with the remaining arguments.
// Every assembly beside the launcher is loaded, as a class path would be.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

int next = 0;
for (; next < args.Length && args[next].StartsWith("-D"); next++)
{
    string definition = args[next].Substring(2);
    int eq = definition.IndexOf('=');
    java.lang.System.setProperty(eq < 0 ? definition : definition.Substring(0, eq), eq < 0 ? "" : definition.Substring(eq + 1));
}
if (next >= args.Length)
{
    Console.Error.WriteLine("Usage: launcher [-Dname=value ...] ClassName [args ...]");
    return 2;
}
string className = args[next];
string[] rest = args.Skip(next + 1).ToArray();

foreach (string dll in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
{
    try { LoadFromClassPath(dll); } catch (BadImageFormatException) { }
}
Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null);
if (type == null)
{
    Console.Error.WriteLine("Error: Could not find or load main class " + className);
    return 1;
}

try
{
    if (typeof(org.apache.commons.daemon.Daemon).IsAssignableFrom(type))
    {
        var daemon = (org.apache.commons.daemon.Daemon)Activator.CreateInstance(type);
        daemon.init(new Context());
        daemon.start();
        var stopped = new ManualResetEventSlim();
        using var term = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stopped.Set(); });
        using var intr = PosixSignalRegistration.Create(PosixSignal.SIGINT, c => { c.Cancel = true; stopped.Set(); });
        stopped.Wait();
        daemon.stop();
        daemon.destroy();
        return 0;
    }
    MethodInfo main = type.GetMethod("main", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(string[]) }, null);
    if (main == null)
    {
        Console.Error.WriteLine("Error: Main method not found in class " + className);
        return 1;
    }
    main.Invoke(null, new object[] { rest });
    return 0;
}
catch (Exception e)
{
    Exception cause = e is TargetInvocationException t ? t.InnerException : e;
    Console.Error.Write("Exception in thread \"main\" ");
    java.lang.Throwable.instancehelper_printStackTrace(cause);
    return 1;
}

static void LoadFromClassPath(string path)
{
    string name = AssemblyName.GetAssemblyName(path).Name;
    if (!AppDomain.CurrentDomain.GetAssemblies().Any(a => a.GetName().Name == name))
        Assembly.LoadFrom(path);
}

sealed class Context : org.apache.commons.daemon.DaemonContext { }
