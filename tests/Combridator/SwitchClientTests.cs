/*
 * Drives the switch client classes (Comunes, FingerPrint, ControlDispersion, Subsidios) against
 * four external switch processes, each answering from its own reply file. Every test checks the
 * parsed DTO the client returns. It also checks the request the switch received, which is only
 * visible as a line in the switch's log. Switches is a class fixture, so the four processes start
 * once and are shared by all tests in the class. Got turns an expected field list into a regex,
 * and Switch.Saw polls the log until that line appears.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using com.bridator.obdarix;
using com.bridator.obdarix.dto;

/// <summary>The switch stand-in (stubs/switch) run as a process on a free port with a reply file;
/// its log holds each request it received.</summary>
public sealed class Switch : IDisposable
{
    /// <summary>
    /// The port is picked before the process starts and is passed to it as an argument.
    /// </summary>
    public readonly int Port;
    private readonly Process process;
    /// <summary>
    /// Output lines arrive on background reader threads, so every read and append takes a lock on
    /// this builder.
    /// </summary>
    private readonly StringBuilder log = new StringBuilder();

    public Switch(string replyFile)
    {
        Port = Launcher.FreePort();
        var info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
        // ArgumentList passes each argument on its own, so paths containing spaces need no
        // quoting.
        foreach (string a in new[] { Path.Combine(AppContext.BaseDirectory, "switch.dll"), Port.ToString(), replyFile }) info.ArgumentList.Add(a);
        process = Process.Start(info);
        // The handlers are attached before BeginOutputReadLine and BeginErrorReadLine, so no early
        // line is lost.
        process.OutputDataReceived += (_, e) => { lock (log) log.AppendLine(e.Data); };
        process.ErrorDataReceived += (_, e) => { lock (log) log.AppendLine(e.Data); };
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        // The trailing comma stops a short port from matching a longer one; for example, port 80
        // would otherwise match a line saying "port 8001".
        if (Saw("switch: listening on port " + Port + ",")) return;
        // The constructor is about to throw and no caller will hold the object, so the process is
        // stopped here.
        Dispose();
        Assert.Fail("the switch did not start: " + log);
    }

    /// <summary>Whether the switch logged a line that matches within a few seconds.</summary>
    public bool Saw(string pattern)
    {
        // Polls up to 100 times at 100 ms, about ten seconds, and stops early if the process has
        // exited. The sleep sits in the loop's increment, so a match returns without waiting.
        for (int i = 0; i < 100 && !process.HasExited; i++, Thread.Sleep(100))
            lock (log) if (Regex.IsMatch(log.ToString(), pattern)) return true;
        // One last check after a timeout or exit catches lines written just as the process ended.
        lock (log) return Regex.IsMatch(log.ToString(), pattern);
    }

    public void Dispose()
    {
        process.Kill();
        process.WaitForExit();
        process.Dispose();
    }
}

/// <summary>Four switches: one accepts, one refuses, one answers other codes, one lists no code and
/// so answers nothing (it closes the connection).</summary>
public sealed class Switches : IDisposable
{
    /// <summary>
    /// Reply files are found relative to Database.Root, so the tests do not depend on the working
    /// directory.
    /// </summary>
    static string Replies(string name) { return Path.Combine(Database.Root, "tests/Combridator", name); }
    /// <summary>
    /// GetTempFileName creates the empty file immediately. Dispose deletes it.
    /// </summary>
    private readonly string empty = Path.GetTempFileName();
    public readonly Switch Ok, Refusing, Other, Silent;

    public Switches()
    {
        // If a later switch fails to start, Dispose stops the ones already running before the
        // exception is rethrown.
        try
        {
            Ok = new Switch(Replies("switch-replies.txt"));
            Refusing = new Switch(Replies("switch-refusals.txt"));
            Other = new Switch(Replies("switch-others.txt"));
            Silent = new Switch(empty);
        }
        catch
        {
            Dispose();
            throw;
        }
    }

    public void Dispose()
    {
        // The null-conditional call skips switches whose construction never completed.
        foreach (Switch s in new[] { Ok, Refusing, Other, Silent }) s?.Dispose();
        File.Delete(empty);
    }
}

public class SwitchClientTests : IClassFixture<Switches>
{
    const string Host = "127.0.0.1";
    /// <summary>
    /// UsuarioDTO parses this colon-separated record. Its values reappear in requests; for example,
    /// COM01 goes out as field 32 and TER01 as field 41.
    /// </summary>
    const string Record = "1:-:INPE01:COM01:ANA PEREZ:PDV01:TER01:1:-:127.0.0.1:9000:30000:77:1010101010";
    private readonly Switches sw;
    /// <summary>
    /// xUnit builds a new test-class instance for each test, so this user and the password set
    /// below start fresh every time, while the switches are shared.
    /// </summary>
    private readonly UsuarioDTO user = new UsuarioDTO(Record);

    public SwitchClientTests(Switches sw)
    {
        this.sw = sw;
        user.setClave("secreta");
    }

    /// <summary>
    /// Each call creates a new Comunes, so every exchange opens its own connection to the chosen
    /// switch.
    /// </summary>
    static Comunes C(Switch s) { return new Comunes(Host, s.Port); }

    /// <summary>Whether the switch received a 0220 with exactly these fields; "7=now" stands for
    /// field 7's date and time.</summary>
    static bool Got(Switch s, string fields)
    {
        // Regex.Escape runs first and leaves "7=now" untouched because it holds no special
        // characters or spaces, so the replace can still find it. For example, "3='900020' 7=now"
        // becomes 3='900020'\ 7='\d{10}'.
        return s.Saw(Regex.Escape("receive ISOMsg[0='0220' " + fields + "]").Replace("7=now", @"7='\d{10}'"));
    }

    [Fact]
    public void Login()
    {
        UsuarioDTO u = C(sw.Ok).login("ana", "secreta", "PC1", "1.0");
        // Login sends trace number 000001 in field 11; the other requests in this class send
        // 111111.
        Assert.True(Got(sw.Ok, "3='900020' 7=now 11='000001' 41='ana' 43='secreta' 62='1.0' 63='PC1'"));
        Assert.Equal(new[] { "1", "INPE01", "COM01", "ANA PEREZ", "PDV01", "TER01", "1", "127.0.0.1", "9000", "77", "1010101010" },
            new[] { u.getId(), u.getInpeId(), u.getComercioId(), u.getNombre(), u.getPuntodeventaId(), u.getTerminalId(), u.getEstado(), u.getIpHost(), u.getPuerto(), u.getIdhuella(), u.getCedula() });
        Assert.Equal(30000, u.getTimeout());
        // The two verification templates come back as raw bytes taken from the reply.
        Assert.Equal(new byte[] { 1, 2 }, u.getTemplateVerification());
        Assert.Equal(new byte[] { 3, 4 }, u.getTemplateVerificationI());

        u = C(sw.Refusing).login("ana", "secreta", "PC1", "1.0");
        Assert.Equal(("5", "http://update.local/welmevan", "ACTUALICE LA VERSION"), (u.getEstado(), u.getUrl(), u.getMensaje()));
        u = C(sw.Other).login("ana", "secreta", "PC1", "1.0");
        Assert.Equal(("0", null, "CLAVE ERRADA"), (u.getEstado(), u.getUrl(), u.getMensaje()));
        // The Silent switch closes the connection without a reply. The client maps that to state
        // "0" plus a fixed message instead of throwing.
        u = C(sw.Silent).login("ana", "secreta", "PC1", "1.0");
        Assert.Equal(("0", "NO HUBO RESPUESTA DEL SERVIDOR DE AUTENTICACION"), (u.getEstado(), u.getMensaje()));
    }

    [Fact]
    public void PasswordAndBalances()
    {
        user.setNuevaClave("nueva1");
        Assert.True(C(sw.Ok).cambiarClave(user));
        Assert.True(Got(sw.Ok, "3='000800' 7=now 32='COM01' 41='TER01' 42='PDV01' 43='secreta' 63='nueva1'"));
        // The same user, sent to the refusing switch, makes cambiarClave return false.
        Assert.False(C(sw.Refusing).cambiarClave(user));

        Assert.Equal("150000", C(sw.Ok).saldo(user));
        // the record goes out as Base64 of "893523456;1;" + account
        Assert.Equal("1500", C(sw.Ok).saldoCellvoz("3001234567"));
        Assert.True(Got(sw.Ok, "3='000102' 7=now 63='" + Convert.ToBase64String(Encoding.UTF8.GetBytes("893523456;1;3001234567")) + "'"));
        // A refused balance query yields the string "0", not null.
        Assert.Equal("0", C(sw.Refusing).saldoCellvoz("3001234567"));
    }

    [Fact]
    public void EnrolmentAndSecurityCode()
    {
        // Each array has a different length, so the byte counts in the log show which array went
        // into which of fields 120 to 123.
        byte[] t1 = new byte[3], t2 = new byte[4], i1 = new byte[5], i2 = new byte[6];
        EnrolamientoDTO e = C(sw.Ok).responseEnroller(t1, t2, i1, i2, "1010101010", "CS1");
        Assert.Equal(("1", 42, "LA HUELLA FUÉ ACTUALIZADA EXITOSAMENTE"), (e.getEstado(), e.getIdHuella(), e.getMensaje()));
        // Binary fields are logged only as byte counts, so this match checks lengths, not
        // contents. This request carries no field 7.
        Assert.True(Got(sw.Ok, "3='780001' 62='CS1' 63='1010101010' 120=<3 bytes> 121=<4 bytes> 122=<5 bytes> 123=<6 bytes>"));
        e = C(sw.Refusing).responseEnroller(t1, t2, i1, i2, "1010101010", "CS1");
        Assert.Equal(("2", "HUELLA YA REGISTRADA"), (e.getEstado(), e.getMensaje()));
        e = C(sw.Other).responseEnroller(t1, t2, i1, i2, "1010101010", "CS1");
        Assert.Equal(("2", "ERROR ACTUALIZANDO LA HUELLA"), (e.getEstado(), e.getMensaje()));

        e = C(sw.Ok).responseEnrollerUsuario(t1, t2, i1, i2, "1010101010", "CS1", "U7");
        Assert.Equal(("1", "LA HUELLA FUÉ ACTUALIZADA EXITOSAMENTE"), (e.getEstado(), e.getMensaje()));
        Assert.True(Got(sw.Ok, "3='780002' 43='U7' 62='CS1' 63='1010101010' 120=<3 bytes> 121=<4 bytes> 122=<5 bytes> 123=<6 bytes>"));
        e = C(sw.Refusing).responseEnrollerUsuario(t1, t2, i1, i2, "1010101010", "CS1", "U7");
        Assert.Equal(("2", "ERROR ACTUALIZANDO LA HUELLA"), (e.getEstado(), e.getMensaje()));

        // Each of the three switches leads to a different two-digit state and message.
        ReenrolamientoDTO r = C(sw.Ok).ReEnrolamiento("1010101010", "TER01");
        Assert.Equal(("00", "REENROLAMIENTO APROBADO"), (r.getEstado(), r.getMensaje()));
        r = C(sw.Refusing).ReEnrolamiento("1010101010", "TER01");
        Assert.Equal(("90", "REENROLAMIENTO PENDIENTE"), (r.getEstado(), r.getMensaje()));
        r = C(sw.Other).ReEnrolamiento("1010101010", "TER01");
        Assert.Equal(("99", "PROBLEMAS DURANTE LA TRANSACCION DE REAUTENTICACION"), (r.getEstado(), r.getMensaje()));

        Assert.True(C(sw.Ok).PagoCodSeguridadCedula("1010101010", "CS1"));
        Assert.False(C(sw.Refusing).PagoCodSeguridadCedula("1010101010", "CS1"));
    }

    [Fact]
    public void SubsidyByFingerprint()
    {
        SubsidioHuellaDTO s = C(sw.Ok).responseSubsidio("1010101010", "TER01");
        Assert.True(Got(sw.Ok, "3='880000' 41='TER01' 63='1010101010'"));
        Assert.Equal(new[] { "00", "Datos Obtenidos Satisfactoriamente", "S1", "ANA", "PEREZ", "50000", "77", "1010101010" },
            new[] { s.getEstado(), s.getMensaje(), s.getIdSubsidio(), s.getNombres(), s.getApellidos(), s.getValor(), s.getIdhuella(), s.getCedula() });
        Assert.Equal(new byte[] { 5, 6 }, s.getTemplate1());
        Assert.Equal(new byte[] { 7, 8 }, s.getTemplate2());

        s = C(sw.Refusing).responseSubsidio("1010101010", "TER01");
        Assert.Equal(new[] { "01", "SUBSIDIO YA PAGADO", "S1", "ANA", "PEREZ", "50000", "77", "1010101010" },
            new[] { s.getEstado(), s.getMensaje(), s.getIdSubsidio(), s.getNombres(), s.getApellidos(), s.getValor(), s.getIdhuella(), s.getCedula() });
        // On refusal, the person and subsidy fields are still filled in but no template is
        // returned.
        Assert.Null(s.getTemplate1());
    }

    [Fact]
    public void ReportsAndLists()
    {
        TransaccionDiaDTO[] t = C(sw.Ok).reporteTransacciones(user);
        // This report sends the INPE id in field 32, while checkAceptacion sends the commerce id
        // there.
        Assert.True(Got(sw.Ok, "3='880005' 7=now 11='111111' 32='INPE01'"));
        // Each DTO is flattened into one string, so the whole array is compared in a single
        // assert.
        Assert.Equal(new[] { "RECARGA 3 15000", "SUBSIDIO 1 50000" }, Array.ConvertAll(t, x => x.getProducto() + " " + x.getCantidad() + " " + x.getSumatoria()));

        t = C(sw.Ok).reportePrestamosDevoluciones(user);
        Assert.Equal(new[] { "T1 20261214 1010 PRESTAMO 5000 A", "T2 20261214 1120 DEVOLUCION 2000 P" },
            Array.ConvertAll(t, x => string.Join(" ", x.getIdTransaccion(), x.getFecha(), x.getHora(), x.getProducto(), x.getValor(), x.getEstado())));

        TipoProductoDTO[] p = C(sw.Ok).consultarTipoProducto(user);
        Assert.Equal(new[] { "1 RECARGAS", "2 SUBSIDIOS" }, Array.ConvertAll(p, x => x.getId() + " " + x.getDescripcion()));
        AceptacionDTO[] a = C(sw.Ok).consultarAceptacion(user);
        Assert.Equal(new[] { "T1 5000", "T2 7000" }, Array.ConvertAll(a, x => x.getIdTransaccion() + " " + x.getValor()));
    }

    [Fact]
    public void LeeIACCutsTheBarcodeByTheReplysLengths()
    {
        // IAC part (16), 8020 + ref1 (6), no ref2, 3902 + amount (10, two decimals), 96 + date
        // (8, yyyyMMdd, kept as ddMMyyyy)
        ConvenioDTO c = C(sw.Ok).leeIAC("4157709998001234" + "8020123456" + "39020000012345" + "9620261231");
        // The amount digits 0000012345 read with two decimals give "123.45".
        Assert.Equal(new[] { "7709998001234", "123456", null, "123.45", "31122026" }, new[] { c.getIac(), c.getRef1(), c.getRef2(), c.getValor(), c.getFecha() });
    }

    [Fact]
    public void CheckAceptacionAndSendSMS()
    {
        Assert.True(C(sw.Ok).checkAceptacion(user, "T1"));
        Assert.True(Got(sw.Ok, "3='881008' 7=now 11='111111' 32='COM01' 63='T1'"));
        // sendSMS reports false even against the accepting switch, yet the request still arrives.
        // Its id "99" appears zero-padded to twelve digits in field 37.
        Assert.False(C(sw.Ok).sendSMS("3001234567", "SU CLAVE ES 1234", "99"));
        Assert.True(Got(sw.Ok, "3='100300' 7=now 11='111111' 37='000000000099' 63='SU CLAVE ES 1234' 123=<10 bytes>"));
    }

    [Fact]
    public void FingerPrintEnrolar()
    {
        // All 1234 bytes arrive in field 120, as the next line checks.
        Assert.False(new FingerPrint(Host, sw.Ok.Port).enrolar(new byte[1234]));
        Assert.True(Got(sw.Ok, "3='000000' 120=<1234 bytes>"));
        // data longer than field 120 takes is an error
        Assert.True(new FingerPrint(Host, sw.Ok.Port).enrolar(new byte[1000000]));
    }

    [Fact]
    public void ClientsBuiltOnAChannelBeforeAnyOtherLogToo()
    {
        // as in a process where no host-and-port constructor has run yet
        foreach (Type type in new[] { typeof(Comunes), typeof(FingerPrint) })
            type.GetField("logger", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        var channel = new com.bridator.iso.Channel(Host, sw.Ok.Port);
        channel.connect();
        Assert.Equal("123456", new Comunes(channel).leeIAC("4157709998001234" + "8020123456" + "39020000012345" + "9620261231").getRef1());
        // The channel is connected again before it is handed to FingerPrint, so the second client
        // starts on an open connection.
        channel.connect();
        // data shorter than 999 bytes
        Assert.False(new FingerPrint(channel).enrolar(new byte[500]));
        Assert.True(Got(sw.Ok, "3='000000' 120=<500 bytes>"));
    }

    [Fact]
    public void Dispersion()
    {
        ControlDispersionDTO d = new ControlDispersion(Host, sw.Ok.Port).GuardarDispersion("P01", "TER01", "secreta");
        Assert.True(Got(sw.Ok, "3='880011' 7=now 41='P01' 42='TER01' 43='secreta'"));
        Assert.Equal(("00", "PROGRAMA GUARDADO"), (d.getResponse(), d.getError()));
        d = new ControlDispersion(Host, sw.Ok.Port).ConsultarDispersion("TER01");
        Assert.Equal(("00", null, "PROGRAMA=P01;TERMINAL=TER01"), (d.getResponse(), d.getError(), d.getDataresponse()));

        d = new ControlDispersion(Host, sw.Refusing.Port).GuardarDispersion("P01", "TER01", "secreta");
        Assert.Equal(("99", "PROGRAMA NO EXISTE"), (d.getResponse(), d.getError()));
        d = new ControlDispersion(Host, sw.Refusing.Port).ConsultarDispersion("TER01");
        Assert.Equal(("99", "TERMINAL SIN DISPERSION", null), (d.getResponse(), d.getError(), d.getDataresponse()));

        // no answer, and no server at all
        d = new ControlDispersion(Host, sw.Silent.Port).GuardarDispersion("P01", "TER01", "secreta");
        // An unanswered request and a closed connection produce the same response code and
        // message.
        Assert.Equal(("99", "NO se establecio conexion con el servidor"), (d.getResponse(), d.getError()));
        d = new ControlDispersion(Host, sw.Silent.Port).ConsultarDispersion("TER01");
        Assert.Equal(("99", "NO se establecio conexion con el servidor"), (d.getResponse(), d.getError()));
        // With nothing listening on a fresh free port, the constructor itself throws, so
        // ControlDispersion connects while it is being built.
        Assert.ThrowsAny<Exception>(() => new ControlDispersion(Host, Launcher.FreePort()));
    }

    [Fact]
    public void RegistroEfectivo()
    {
        RegistroEfectivoResponseDTO r = new Subsidios(Host, sw.Ok.Port).registroEfectivo("50000", user);
        // The amount "50000" goes out in field 4 left-padded with zeros to twelve digits.
        Assert.True(Got(sw.Ok, "3='880012' 4='000000050000' 7=now 32='COM01' 41='TER01' 42='PDV01' 43='secreta'"));
        Assert.Equal(("00", null), (r.getResponse(), r.getError()));
        r = new Subsidios(Host, sw.Refusing.Port).registroEfectivo("50000", user);
        Assert.Equal(("99", "FONDOS INSUFICIENTES"), (r.getResponse(), r.getError()));
        r = new Subsidios(Host, sw.Silent.Port).registroEfectivo("50000", user);
        Assert.Equal(("99", "NO se establecio conexion con el servidor"), (r.getResponse(), r.getError()));
    }

    [Fact]
    public void ComunesMainThroughTheLauncher()
    {
        // Launcher.Run returns the exit code together with the captured standard output.
        Assert.Equal((0, "Type cast string to byte :124\n"), Launcher.Run("com.bridator.obdarix.Comunes"));
    }
}
