/*
 * Checks the static helpers in two StringUtil classes (com.bridator.util and the aliased obdarix
 * one), plus StringConverter, TimeFormatter and LogSocketListener, each against small literal
 * inputs. The last test runs several main methods through Launcher.Run and compares the exit code
 * and stdout. The tests share no state.
 */
using System;
using System.Text;
using com.bridator.util;
using Obdarix = com.bridator.obdarix.util;

public class UtilityTests
{
    /// <summary>
    /// Empty fields are kept wherever they occur; for example, "|500|" splits into three fields:
    /// empty, 500 and empty. Both StringUtil classes must agree.
    /// </summary>
    [Theory]
    [InlineData("009|500|123||05331496|1", new[] { "009", "500", "123", "", "05331496", "1" })]
    [InlineData("810|100|", new[] { "810", "100", "" })]
    [InlineData("|500|", new[] { "", "500", "" })]
    [InlineData("800", new[] { "800" })]
    public void SepararComplexKeepsEmptyFields(string data, string[] expected)
    {
        Assert.Equal(expected, StringUtil.separarComplex(data, "|"));
        Assert.Equal(expected, Obdarix.StringUtil.separarComplex(data, "|"));
    }

    [Fact]
    public void SepararDropsEmptyFieldsAndUnirJoins()
    {
        // Each character of the separator string counts as a delimiter, and empty pieces are
        // dropped. unir, by contrast, keeps empty entries as adjacent separators.
        Assert.Equal(new[] { "a", "b", "c" }, StringUtil.separar("a||b;c", "|;"));
        Assert.Equal(new[] { "a", "b" }, Obdarix.StringUtil.separar("a||b|", "|"));
        Assert.Equal("a|b||c", StringUtil.unir(new[] { "a", "b", "", "c" }, "|"));
        Assert.Equal("a-b", Obdarix.StringUtil.unir(new[] { "a", "b" }, "-"));
    }

    [Fact]
    public void HexAndUnicodeEscapesBothWays()
    {
        Assert.Equal(new byte[] { 0x30, 0x31, 0xAB }, StringConverter.hexToByte("3031AB"));
        // writeUTF form: two length bytes, then modified UTF-8
        Assert.Equal("aé", StringConverter.hexStringToUnicode("000361c3a9"));
        Assert.Equal("a\\u00e9\\u005cu", StringConverter.unicodeToAscii("aé\\u"));
        Assert.Equal("aé\\u", StringConverter.asciiToUnicode("a\\u00e9\\u005cu"));
        // A backslash not followed by a valid escape is copied through unchanged, including one at
        // the very end.
        Assert.Equal("x\\q\\u", StringConverter.asciiToUnicode("x\\q\\u"));
        Assert.Null(StringConverter.asciiToUnicode(null));
    }

    [Fact]
    public void Md5AndBase64StreamToString()
    {
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", StringConverter.md5("abc"));
        // The Base64 text ends with a newline, which the decoding stream has to skip for the text
        // to round-trip.
        byte[] base64 = Encoding.ASCII.GetBytes(Convert.ToBase64String(Encoding.UTF8.GetBytes("huella ñ 123")) + "\n");
        var stream = new com.lowagie.text.pdf.codec.Base64.InputStream(new java.io.ByteArrayInputStream(base64));
        Assert.Equal("huella ñ 123", StringConverter.InputStreamToString(stream));
    }

    [Fact]
    public void TimeFormatterPatterns()
    {
        java.util.Date date = TimeFormatter.getDate("202612141530");
        Assert.Equal("202612141530", TimeFormatter.getDate(date));
        // Text that does not fit the twelve-digit pattern yields null instead of an exception.
        Assert.Null(TimeFormatter.getDate("14-12-2026"));
        // Both results are compared as local time, so the test holds in any time zone. The
        // ten-digit string carries no year, which leaves the result in the Unix epoch year.
        Assert.Equal(new DateTime(2026, 12, 14), DateTimeOffset.FromUnixTimeMilliseconds(TimeFormatter.convertir(20261214).getTime()).LocalDateTime);
        Assert.Equal(new DateTime(1970, 12, 14, 15, 30, 5), DateTimeOffset.FromUnixTimeMilliseconds(TimeFormatter.convertir("1214153005").getTime()).LocalDateTime);
        Assert.Equal(DateTime.Now.ToString("ddMMyyyy"), TimeFormatter.getFechaDispositivo());
        Assert.Matches("^[0-9]{6}$", TimeFormatter.getHoraDispositivo());
        Assert.Matches("^[0-9]{4}$", TimeFormatter.getHoraMinDispositivo());
    }

    [Fact]
    public void LogSocketListenerWritesOneStampedLine()
    {
        var bytes = new java.io.ByteArrayOutputStream();
        var log = new LogSocketListener(new java.io.PrintStream(bytes));
        log.log("  linea 1\nlinea 2 ");
        // Leading and trailing spaces are trimmed and the newline becomes a space. The line gets a
        // bracketed timestamp in java.util.Date form, whose time-zone token the .+ absorbs.
        Assert.Matches(@"^\[ \w{3} \w{3} \d{2} \d{2}:\d{2}:\d{2} .+ \d{4} \]linea 1 linea 2\n$", bytes.toString());
        log.close();
        // close drops the stream, so getPrintStream returns null afterwards.
        Assert.Null(log.getPrintStream());
    }

    [Fact]
    public void MainsRunThroughTheLauncher()
    {
        Assert.Equal((0, "---> [ 009 ]\n---> [ 500 ]\n---> [ 123 ]\n---> [  ]\n---> [ 05331496 ]\n---> [ 1 ]\n >>> 009|500|123||05331496|1\n"), Launcher.Run("com.bridator.util.StringUtil"));
        Assert.Equal((0, "1000035\n"), Launcher.Run("com.bridator.obdarix.util.StringUtil"));
        Assert.Equal((0, "014\n"), Launcher.Run("com.bridator.util.StringConverter"));
        // Naming a class that does not exist makes the launcher exit with code 1.
        Assert.Equal(1, Launcher.Run("com.bridator.NoSuchClass").exit);
    }
}
