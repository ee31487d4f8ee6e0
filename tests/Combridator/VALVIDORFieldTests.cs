#pragma warning disable CS0612 // VALVIDORField is [Obsolete] as shipped
using com.bridator.net.parser;

// VALVIDORField (obsolete, kept as shipped) through combridator's own class.
public class VALVIDORFieldTests
{
    const int S = VALVIDORField.STRING, N = VALVIDORField.NUMBER, D = VALVIDORField.DATE;

    // Numbers get zeros and text gets dots on the left up to the size; a date goes as it is; a
    // size of zero or less appends the data unchanged.
    [Theory]
    [InlineData(6, N, "42", "000042")]
    [InlineData(6, S, "ABC", "...ABC")]
    [InlineData(14, D, "202401151030", "202401151030")]
    [InlineData(0, N, "1234567", "1234567")]
    public void PackPadsByFormatToTheSize(int size, int format, string data, string expected)
    {
        var field = new VALVIDORField(size, format);
        field.setData(data);
        Assert.Equal(expected, field.pack());
        Assert.Equal(size, VALVIDORField.@sizeof(field));
    }

    // Data longer than the size is refused, not cut; the message names the field and the value.
    [Theory]
    [InlineData(3, N, "1234", "CAMPO")]
    [InlineData(1, S, "AB", null)]
    public void PackRefusesDataLongerThanTheSize(int size, int format, string data, string descripcion)
    {
        var field = descripcion == null ? new VALVIDORField(size, format) : new VALVIDORField(size, descripcion, format);
        field.setData(data);
        var e = Assert.Throws<java.lang.Exception>(() => field.pack());
        Assert.Equal("El dato esta por fuera del rango " + (descripcion ?? "VALVIDOR FIELD") + " valor " + data, e.getMessage());
    }

    // A number comes back as an Integer (text that is no int fails), text trimmed and without
    // its leading dots, a date (yyyyMMddHHmm) as a Date (null for text that is no such date).
    [Theory]
    [InlineData(N, "000042", "42")]
    [InlineData(N, "12A", "NumberFormatException")]
    [InlineData(S, "  ..A.B ", "A.B")]
    [InlineData(D, "202401151030", "202401151030")]
    [InlineData(D, "2024-01-15", null)]
    public void UnpackReadsByFormat(int format, string data, string expected)
    {
        var field = new VALVIDORField(data.Length, format);
        field.setData(data);
        string text;
        try
        {
            text = field.unpack() switch
            {
                java.lang.Integer i => i.toString(),
                java.util.Date d => new java.text.SimpleDateFormat("yyyyMMddHHmm").format(d),
                var value => (string)value,
            };
        }
        catch (java.lang.NumberFormatException) { text = "NumberFormatException"; }
        Assert.Equal(expected, text);
    }
}
