// Stand-in for the transaction switch that the point-of-sale classes (com.bridator.obdarix:
// Comunes, FingerPrint, ControlDispersion, Subsidios) talk to; the switch is not part of this
// program. Only what they need: one ISO 8583 answer per request, taken from a reply file.
//   switch PORT REPLYFILE
// Listens on PORT with the jPOS stand-in's ISOServer over PADChannel and BDataPackager (as
// com.bridator.iso.Channel speaks) and answers each request with the response MTI (0220 → 0230)
// and the fields the reply file lists for the request's processing code (field 3). A code the
// file does not list gets no answer: the connection is closed, which the client takes as no reply.
// Reply file, one field a line; blank lines and lines starting with # are skipped:
//   <processing code> <field>=<text>      e.g. 900020 39=00
//   <processing code> <field>:hex=<bytes> e.g. 900020 120:hex=0A0B0C (for fields 120 to 124)
// The text runs to the end of the line, spaces included. Every request, answer and
// dropped request is logged to standard output.
using System;
using System.Collections.Generic;
using System.IO;
using com.bridator.bigdata.protocol.packager;
using org.jpos.iso;
using org.jpos.iso.channel;
using org.jpos.util;

if (args.Length != 2 || !int.TryParse(args[0], out int port))
{
    Console.Error.WriteLine("Usage: switch PORT REPLYFILE");
    return 2;
}
Dictionary<string, ISOMsg> replies;
ISOServer server;
try
{
    replies = Load(args[1]);
    server = new ISOServer(port, new PADChannel(new BDataPackager()), new ThreadPool(1, 100));
}
catch (Exception e) when (e is IOException || e is FormatException || e is ISOException || e is java.io.IOException)
{
    Console.Error.WriteLine("switch: " + e.Message);
    return 1;
}
var logger = new Logger();
logger.addListener(new SimpleLogListener(java.lang.System.@out));
server.setLogger(logger, "switch");
server.addISORequestListener(new Replier(replies));
Console.WriteLine("switch: listening on port " + port + ", replies from " + args[1] + " for " + (replies.Count == 0 ? "no processing code" : string.Join(" ", replies.Keys)));
server.run();
return 0;

static Dictionary<string, ISOMsg> Load(string path)
{
    var replies = new Dictionary<string, ISOMsg>();
    int number = 0;
    foreach (string raw in File.ReadLines(path))
    {
        number++;
        string line = raw.TrimStart();
        if (line.Length == 0 || line.StartsWith('#')) continue;
        int space = line.IndexOf(' '), eq = line.IndexOf('=');
        if (space < 0 || eq < space) throw new FormatException(path + " line " + number + ": not <processing code> <field>=<value>");
        string code = line.Substring(0, space), field = line.Substring(space + 1, eq - space - 1).Trim(), value = line.Substring(eq + 1);
        bool hex = field.EndsWith(":hex");
        if (!int.TryParse(hex ? field.Substring(0, field.Length - 4) : field, out int n) || n < 2 || n > 128)
            throw new FormatException(path + " line " + number + ": '" + field + "' is no field from 2 to 128");
        if (!replies.TryGetValue(code, out ISOMsg reply)) replies[code] = reply = new ISOMsg();
        if (!hex) reply.set(n, value);
        else try { reply.set(n, Convert.FromHexString(value.Trim())); }
            catch (FormatException) { throw new FormatException(path + " line " + number + ": '" + value + "' is no hex"); }
    }
    foreach (var (code, reply) in replies)
    {
        // Each answer is packed once here, so a field the packager cannot carry fails at start.
        var check = (ISOMsg)reply.clone();
        check.setMTI("0230");
        try { new BDataPackager().pack(check); }
        catch (ISOException e) { throw new ISOException(path + ": code " + code + ": " + e.getMessage()); }
    }
    return replies;
}

sealed class Replier : java.lang.Object, ISORequestListener
{
    private readonly Dictionary<string, ISOMsg> replies;

    public Replier(Dictionary<string, ISOMsg> replies) { this.replies = replies; }

    public bool process(ISOSource source, ISOMsg m)
    {
        string code = m.getString(3);
        if (code == null || !replies.TryGetValue(code, out ISOMsg template))
        {
            Console.WriteLine("switch: no reply listed for processing code " + (code ?? "(none)") + ": connection closed");
            ((BaseChannel)source).disconnect();
            return true;
        }
        var reply = (ISOMsg)template.clone();
        reply.setMTI(m.getMTI());
        reply.setResponseMTI();
        source.send(reply);
        return true;
    }
}
