using System;
using System.IO;
using System.Linq;
using ReportesPDF.DTO;
using ReportesPDF.document;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;
using Type = ReportesPDF.document.TicketDocument.TypeReport;

namespace Tests.ReportesPDF;

// show writes into the current directory; each test reads its PDF back with PdfPig and deletes it.
public class TicketDocumentTests
{
    static string NewId() => Guid.NewGuid().ToString("N").Substring(0, 10);

    // Grey counts the filled areas in light grey (192/255), the report's header background.
    static (double Width, double Height, Word[] Words, int Images, int Grey) Read(string file)
    {
        try
        {
            using var pdf = PdfDocument.Open(file);
            Assert.Equal(1, pdf.NumberOfPages);
            var page = pdf.GetPage(1);
            return (page.Width, page.Height, page.GetWords().ToArray(), page.GetImages().Count(),
                page.Paths.Count(p => p.IsFilled && p.FillColor?.ToRGBValues() is var (r, g, b) && r == g && g == b && Math.Abs(r - 192 / 255d) < 0.01));
        }
        finally { File.Delete(file); }
    }

    // Every ticket type has its own branch in show; the prefix is the only thing that tells them
    // apart (some have no underscore, as shipped). The ticket has no logo and no image.
    [Theory]
    [InlineData(Type.NORMAL, "OBDARIX")]
    [InlineData(Type.SUBSIDIO, "SUBSIDIO")]
    [InlineData(Type.ACEPTACION, "ACEPTACION_")]
    [InlineData(Type.DEVOLUCION, "DEVOLUCION")]
    [InlineData(Type.RECARGA, "RECARGA_")]
    [InlineData(Type.PINES, "PINES_")]
    [InlineData(Type.LOTERIA, "LOTERIA_")]
    [InlineData(Type.TUSUERTE, "TUSUERTE")]
    public void Ticket_WritesTallReceiptNamedByType(Type type, string prefix)
    {
        string id = NewId();
        var dto = new TicketDTO
        {
            IdTransaccion = id, Encabezado = "OBDARIX", Cuerpo = "Valor 10.000",
            Instrucciones = "Conserve", Piedepagina = "Gracias",
        };

        string file = new TicketDocument(dto, type).show();

        Assert.Equal(prefix + id + ".PDF", file);
        var (width, height, words, images, _) = Read(file);
        Assert.Equal((800d, 3370d), (width, height));
        Assert.Equal($"OBDARIX {id} Valor 10.000 Conserve Gracias", string.Join(" ", words.Select(w => w.Text)));
        Assert.Equal(0, images);
    }

    // The header sets the column count; each content row fills one line under it.
    [Fact]
    public void Report_WritesLandscapeLetterTableWithOneColumnPerHeader()
    {
        string name = NewId();
        string[] header = { "Fecha", "Valor", "Estado" };
        string[,] rows = { { "2024-01-02", "1000", "OK" }, { "2024-01-03", "2500", "NO" } };

        string file = new TicketDocument(name, header, rows, Type.REPORTE).show();

        Assert.Equal("REPORTE_" + name + ".PDF", file);
        var (width, height, words, _, grey) = Read(file);
        Assert.Equal((792d, 612d), (width, height));
        Assert.Equal("Fecha Valor Estado 2024-01-02 1000 OK 2024-01-03 2500 NO", string.Join(" ", words.Select(w => w.Text)));
        Assert.Equal(header.Length, grey);
        var lines = words.Chunk(header.Length).ToArray();
        double[] left(Word[] line) => line.Select(w => Math.Round(w.BoundingBox.Left)).ToArray();
        Assert.Equal(left(lines[0]).Order().Distinct(), left(lines[0]));
        Assert.All(lines, line => Assert.Equal(left(lines[0]), left(line)));
        Assert.Equal(lines.Select(l => l[0].BoundingBox.Bottom).OrderDescending().Distinct(), lines.Select(l => l[0].BoundingBox.Bottom));
    }
}
