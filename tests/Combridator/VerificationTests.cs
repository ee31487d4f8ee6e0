/*
 * Starts the verification service as its own process through the launcher, giving it the database
 * config file and a free port. The tests talk to it through VerifyClient and a raw PADChannel,
 * then read the rows it wrote back out of the TRANSACTIONAL tables. The fixture is shared by every
 * test in the class, and the "database" collection keeps it from running alongside other database
 * tests. One test points the client at a local peer that never answers. That test covers the error
 * results and checks that the client log files hold neither the document nor the template.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Text;
using com.bridator.bigdata.protocol.client;
using com.bridator.bigdata.protocol.packager;
using org.jpos.iso;
using org.jpos.iso.channel;

/// <summary>The verification service as the launcher starts it: up until its port accepts, stopped by SIGTERM.</summary>
public sealed class VerificationServiceProcess : IDisposable
{
    public readonly int Port;
    /// <summary>
    /// Stdout and stderr lines both land here from reader threads. The text serves as the failure
    /// message when something goes wrong.
    /// </summary>
    public readonly StringBuilder Output = new StringBuilder();
    private readonly Process process;

    public VerificationServiceProcess()
    {
        Port = Launcher.FreePort();
        process = Launcher.Start("-Dconfig.file=" + Database.ConfigFile, "-Dconfig.port=" + Port, "com.bridator.bigdata.protocol.VerificationService");
        process.OutputDataReceived += (s, e) => { lock (Output) Output.AppendLine(e.Data); };
        process.ErrorDataReceived += (s, e) => { lock (Output) Output.AppendLine(e.Data); };
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        // Tries to connect every 100 ms for up to 30 seconds. The first filter swallows refusals
        // while time remains and the process is still alive. The second handles a timeout or early
        // exit by stopping the process and reporting its output.
        for (DateTime end = DateTime.UtcNow.AddSeconds(30); ; System.Threading.Thread.Sleep(100))
        {
            try { using (new TcpClient("127.0.0.1", Port)) return; }
            catch (SocketException) when (DateTime.UtcNow < end && !process.HasExited) { }
            catch (SocketException) { Dispose(); throw new Exception("the service did not start:\n" + Output); }
        }
    }

    public void Dispose()
    {
        if (!process.HasExited) Launcher.Terminate(process);
        // A service that ignores SIGTERM for 30 seconds is killed, and the fixture fails.
        if (!process.WaitForExit(30000)) { process.Kill(); throw new Exception("no exit on SIGTERM:\n" + Output); }
        // The parameterless WaitForExit also waits for the redirected output to be drained, which
        // the timed overload does not.
        process.WaitForExit();
        process.Dispose();
    }
}

[Collection("database")]
public class VerificationTests : IClassFixture<VerificationServiceProcess>
{
    private readonly VerificationServiceProcess service;
    public VerificationTests(VerificationServiceProcess service) { this.service = service; }

    private VerifyClient Connected()
    {
        var client = new VerifyClient("127.0.0.1", service.Port);
        Assert.True(client.connect());
        return client;
    }

    /// <summary>
    /// Reads the first row of a query with one integer parameter and asserts that such a row
    /// exists. JDBC columns are 1-based, hence i + 1.
    /// </summary>
    private static string[] Row(int columns, string sql, int id)
    {
        java.sql.Connection con = Database.Connect();
        java.sql.PreparedStatement query = con.prepareStatement(sql);
        query.setInt(1, id);
        java.sql.ResultSet rs = query.executeQuery();
        Assert.True(rs.next());
        var row = new string[columns];
        for (int i = 0; i < columns; i++) row[i] = rs.getString(i + 1);
        con.close();
        return row;
    }

    [Fact]
    public void SaveConsultAndAuditAFingerprint()
    {
        // The fixed seed makes the random bytes identical on every run. The document number comes
        // from the clock's ticks modulo one billion, so reruns do not reuse it.
        var random = new Random(7);
        byte[] right = new byte[700], left = new byte[650], imageRight = new byte[90000], imageLeft = new byte[80000];
        random.NextBytes(right); random.NextBytes(left); random.NextBytes(imageRight); random.NextBytes(imageLeft);
        string documento = "D" + DateTime.Now.Ticks % 1000000000;
        // The expected row holds Base64 text because the stored columns and the consulted values
        // are compared as Base64 of each array.
        string[] stored = { documento, Convert.ToBase64String(right), Convert.ToBase64String(left), Convert.ToBase64String(imageRight), Convert.ToBase64String(imageLeft) };
        VerifyClient client = Connected();

        int id = client.guardarHuella(documento, right, left, imageRight, imageLeft);
        Assert.True(id > 0, service.Output.ToString());
        Assert.Equal(stored, Row(5, "select documento, template_indice_der, template_indice_izq, imagen_indice_der, imagen_indice_izq from TRANSACTIONAL.enrrollment_text where id=?", id));

        VerifyResponseVO vo = client.consultarHuella(id.ToString());
        Assert.Null(vo.getError());
        Assert.Equal(id, vo.getId());
        Assert.Equal(stored, new[] { vo.getDocumento(), vo.getTemplate1(), vo.getTemplate2(), vo.getImagen1(), vo.getImagen2() });

        // Old audit rows for this id are removed first, so Row reads the one this call writes.
        Database.Exec($"DELETE FROM TRANSACTIONAL.auditoria_verify WHERE enrrollment_id = {id}");
        Assert.True(client.auditoria(id.ToString(), left, imageLeft));
        // The date column is read with getString and compared in yyyy-MM-dd form.
        Assert.Equal(new[] { id.ToString(), stored[2], stored[4], DateTime.Now.ToString("yyyy-MM-dd") },
            Row(4, "select enrrollment_id, template, imagen, fecha from TRANSACTIONAL.auditoria_verify where enrrollment_id=?", id));
        client.disconnect();
    }

    [Fact]
    public void ConsultOfAnUnknownIdAndAfterDisconnectGiveTheErrors()
    {
        Database.Exec("DELETE FROM TRANSACTIONAL.enrrollment_text WHERE id = 999999999");
        VerifyClient client = Connected();
        Assert.Equal("NO EXISTE EL ID DE HUELLA", client.consultarHuella("999999999").getError());
        client.disconnect();
        // After disconnect, the client returns the not-connected error instead of attempting an
        // exchange.
        Assert.Equal("ERROR NO ESTA CONECTADO CON EL SISTEMA DE VERIFICACION", client.consultarHuella("1").getError());
    }

    [Fact]
    public void FailedExchangesAreReportedAndKeepTheFingerprintOutOfTheLog()
    {
        // a peer that takes each request and closes the connection without an answer
        var peer = new TcpListener(IPAddress.Loopback, 0);
        peer.Start();
        Task.Run(() =>
        {
            try
            {
                // Reads a 4-byte big-endian length and that many bytes, then disposing the stream
                // closes the connection without a reply. The loop ends when peer.Stop makes
                // AcceptTcpClient throw, and the catch swallows that.
                while (true)
                    using (NetworkStream s = peer.AcceptTcpClient().GetStream())
                    {
                        byte[] length = new byte[4];
                        s.ReadExactly(length);
                        s.ReadExactly(new byte[System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(length)]);
                    }
            }
            catch (Exception) { }
        });
        // Port 0 lets the operating system choose, and the real port is read back from
        // LocalEndpoint. A new client is made for each call because the peer closes every
        // connection.
        VerifyClient Client() { var c = new VerifyClient("127.0.0.1", ((IPEndPoint)peer.LocalEndpoint).Port); Assert.True(c.connect()); return c; }
        string documento = "D" + DateTime.Now.Ticks;
        // The template bytes contain the document text, so a logged template would be caught as
        // well.
        byte[] template = Encoding.ASCII.GetBytes("T" + documento);

        // A failed save returns id 0.
        Assert.Equal(0, Client().guardarHuella(documento, template, template, template, template));
        Assert.Equal("ERROR CONSULTANDO LA HUELLA", Client().consultarHuella("1").getError());
        Assert.False(Client().auditoria("1", template, template));
        peer.Stop();
        foreach (string log in Directory.GetFiles("/var/local/core/logs", "VERIFYCLIENT__*"))
        {
            string text = File.ReadAllText(log);
            Assert.DoesNotContain(documento, text);
            Assert.DoesNotContain(Convert.ToBase64String(template), text);
        }
    }

    [Fact]
    public void AnotherProcessingCodeIsAnsweredWith99()
    {
        // BDataPackager on a PADChannel gives the same framing the service uses.
        var channel = new PADChannel("127.0.0.1", service.Port, new BDataPackager());
        channel.setTimeout(20000);
        channel.connect();
        var request = new ISOMsg();
        request.setMTI("0220");
        request.set(new ISOField(3, "708009"));
        request.set(new ISOField(37, "5"));
        channel.send(request);
        ISOMsg response = channel.receive();
        channel.disconnect();
        // The 0220 is answered with 0230. The processing code is echoed, field 37 "5" comes back
        // padded to twelve digits, and field 39 is "99".
        Assert.Equal(("0230", "708009", "000000000005", "99"), (response.getMTI(), response.getString(3), response.getString(37), response.getString(39)));
    }
}
