/*
 * Starts the daemon as a separate process on a free port for each of two LISTENER.SERVIDOR rows,
 * CAJA and OTRA. Only OTRA's row carries a log directory. The test writes a config file that adds
 * the helper settings, then sends pipe-delimited requests over PADChannel and checks each answer.
 * It then terminates the daemon and checks its console output for the startup and shutdown lines.
 * If any exchange fails, the daemon is killed and its output is printed before the failure is
 * rethrown.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using com.bridator.net.packager;
using com.bridator.util;
using org.jpos.iso;
using org.jpos.iso.channel;

/// <summary>The start helper a deployment would provide: built with the connection, it decides the message.</summary>
public class StartHelper : java.lang.Object, IHelper
{
    /// <summary>
    /// The written config names this class as both the start and the stop helper; it ignores the
    /// connection it is given, and process always returns true.
    /// </summary>
    public StartHelper(com.bridator.connection.VALVIDORConnection connection) { }
    public bool process() { return true; }
}

[Collection("database")]
public class DaemonTests
{
    /// <summary>
    /// Each call opens a new connection, sends one message and disconnects in the finally block, so
    /// no request shares a socket. In this stub's channel, a read timeout after 3000 ms comes back
    /// as java.net.SocketException, which turns into a null answer.
    /// </summary>
    static string Send(int port, string text)
    {
        var channel = new PADChannel("127.0.0.1", port, new VALVIDORPackager());
        channel.setTimeout(3000);
        channel.connect();
        var msg = new ISOMsg();
        msg.set(new ISOField(0, text));
        channel.send(msg);
        try { return channel.receive().getString(0); }
        catch (java.net.SocketException) { return null; }
        finally { channel.disconnect(); }
    }

    [Fact]
    public void DaemonServesItsServersAnswersAndRoutesThenStops()
    {
        int caja = Launcher.FreePort(), otra = Launcher.FreePort();
        string logs = Directory.CreateTempSubdirectory().FullName + "/";
        string config = Path.Combine(logs, "valvidor.properties");
        File.WriteAllText(config, File.ReadAllText(Database.ConfigFile) + "\nvalvidor.start.helper=StartHelper\nvalvidor.stop.helper=StartHelper \n");
        const string classes = "'org.jpos.iso.channel.PADChannel', 'com.bridator.net.packager.VALVIDORPackager', 'com.bridator.net.listener.VALVIDORSocketListener'";
        Database.Exec("DELETE FROM LISTENER.SERVIDOR", "DELETE FROM LISTENER.PROCESOS",
            $"INSERT INTO LISTENER.SERVIDOR VALUES (1, 'CAJA', {caja}, 1, {classes}, NULL)",
            $"INSERT INTO LISTENER.SERVIDOR VALUES (2, 'OTRA', {otra}, 1, {classes}, '{logs}')",
            "INSERT INTO LISTENER.PROCESOS VALUES (1, '42', 'com.bridator.bigdata.protocol.formatter.ConsultarHuellaFormatter')");

        using var daemon = Launcher.Start("-Dconfig.file=" + config, "com.bridator.init.DaemonServiceVALVIDOR");
        var output = new System.Text.StringBuilder();
        daemon.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
        daemon.BeginOutputReadLine();
        // Polls for up to 100 × 100 ms, about 10 s, for the startup banner, and carries on to the
        // sends even if it never appears.
        for (int i = 0; i < 100 && !output.ToString().Contains("Productos Habilitados"); i++) System.Threading.Thread.Sleep(100);
        try
        {

        Assert.Equal($"810|100000|{DateTime.Now:yyyyMMdd}|{DateTime.Now:HHmm}|", Send(caja, "800|100000|"));
        Assert.Equal("810|100010|2@1:CERRADO;2:SIN VENTA|", Send(caja, "800|100010|"));
        Assert.Equal("003|", Send(caja, "800|100020|"));
        // code 42 goes to the formatter LISTENER.PROCESOS names: its answer is its copy of the request
        Assert.Equal("200|42|", Send(caja, "200|42|"));
        Assert.Equal("003|", Send(caja, "200|43|"));
        Assert.Equal("003|", Send(otra, "200|42|"));
        // Only OTRA's row names a log directory, so the log checked is the OTRA_*.log file the
        // daemon writes there.
        Assert.Contains("iso-server-OTRA", File.ReadAllText(Directory.GetFiles(logs, "OTRA_*.log")[0]));
        }
        catch { daemon.Kill(); Console.WriteLine(output); throw; }

        Launcher.Terminate(daemon);
        Assert.True(daemon.WaitForExit(60000));
        // The overload with no timeout also waits until the asynchronous output handler has
        // received the last line, so output is complete before it is read.
        daemon.WaitForExit();
        string text = output.ToString();
        Assert.Matches("Config File = .*valvidor.properties", text);
        // Split gives one more piece than there are occurrences, so this asserts exactly two
        // banners.
        Assert.Equal(2, text.Split("VALVIDOR Inicio :: Productos Habilitados para venta....").Length - 1);
        Assert.Contains("Termina la espera de transacciones", text);
        Assert.Contains("Finalizando VALVIDOR Server", text);
        // Binding the CAJA port again throws if the daemon still holds it, so this checks that the
        // port was released.
        new TcpListener(IPAddress.Any, caja).Start();
    }
}
