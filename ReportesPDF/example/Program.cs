using System;
using System.IO;
using ReportesPDF.DTO;
using ReportesPDF.document;

// example TYPE ID [HEADER] [BODY] [INSTRUCTIONS] [FOOTER]
// Writes, into the current directory, a ticket of TYPE for transaction ID and a REPORTE report
// named ID that lists what was given; prints both file names.
if (args.Length < 2 || !Enum.TryParse(args[0], true, out TicketDocument.TypeReport type)
    || !Enum.IsDefined(type) || type == TicketDocument.TypeReport.REPORTE)
{
    Console.Error.WriteLine("usage: example TYPE ID [HEADER] [BODY] [INSTRUCTIONS] [FOOTER]");
    Console.Error.WriteLine("TYPE: NORMAL SUBSIDIO ACEPTACION DEVOLUCION RECARGA PINES LOTERIA TUSUERTE");
    return 2;
}
string Arg(int i, string otherwise) => args.Length > i ? args[i] : otherwise;

var ticket = new TicketDTO
{
    IdTransaccion = args[1],
    Encabezado = Arg(2, "OBDARIX"),
    Cuerpo = Arg(3, "Valor: $ 10.000"),
    Instrucciones = Arg(4, "Conserve este comprobante"),
    Piedepagina = Arg(5, "Gracias por su compra"),
};
string ticketFile = new TicketDocument(ticket, type).show();

string[] header = { "Tipo", "Transaccion", "Encabezado", "Cuerpo", "Instrucciones", "Pie de pagina" };
string[,] rows = { { type.ToString(), ticket.IdTransaccion, ticket.Encabezado, ticket.Cuerpo,
                     ticket.Instrucciones, ticket.Piedepagina } };
string reportFile = new TicketDocument(ticket.IdTransaccion, header, rows, TicketDocument.TypeReport.REPORTE).show();

Console.WriteLine(Path.GetFullPath(ticketFile));
Console.WriteLine(Path.GetFullPath(reportFile));
return 0;
