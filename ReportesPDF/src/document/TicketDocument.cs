/*
 * Writes a ticket or a tabular report to a PDF file in the working directory and returns its file
 * name. One constructor takes a TicketDTO for ticket types and the other takes a header array and
 * a two-dimensional content array for REPORTE. show picks the page size and file prefix from the
 * type, opens the document, adds one table built by createTicket or createReport, and closes it.
 * createTicket stacks single-column rows, using setspaces and a shared borderless cell to put
 * blank rows between sections.
 */
using System;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportesPDF.DTO;

namespace ReportesPDF.document
{
    public class TicketDocument
    {
        /// <summary>
        /// Selects the file-name prefix and the page layout in show. Only REPORTE uses the table
        /// data; every other value builds a ticket from the DTO.
        /// </summary>
        public enum TypeReport
        {
            NORMAL = 0,
            SUBSIDIO = 1,
            ACEPTACION = 2,
            DEVOLUCION = 3,
            RECARGA = 4,
            PINES = 5,
            LOTERIA =6,
            TUSUERTE= 7,
            REPORTE = 8,
        }
        #region CONST FONT TICKET

        /// <summary>
        /// Ticket fonts run from 30 to 44 points to suit the very tall ticket page defined below.
        /// </summary>
        private Font header = new Font(Font.TIMES_ROMAN, 42, Font.BOLD);
        private Font content = new Font(Font.TIMES_ROMAN, 40, Font.BOLD);
        private Font footer = new Font(Font.TIMES_ROMAN, 30, Font.BOLD);
        private Font id = new Font(Font.TIMES_ROMAN, 44, Font.BOLD);
        private Font instrucciones = new Font(Font.TIMES_ROMAN, 30, Font.BOLDITALIC);
        /// <summary>
        /// The report table uses 8-point fonts so that many columns fit on a landscape Letter page.
        /// </summary>
        private Font table_header = new Font(Font.TIMES_ROMAN, 8, Font.BOLD);
        private Font informe = new Font(Font.TIMES_ROMAN, 8, Font.BOLD);
        /// <summary>
        /// Holds only spaces and is used as the content of the blank spacer cell built in the
        /// ticket constructor.
        /// </summary>
        private Phrase empty = new Phrase("                                 ");

        /// <summary>
        /// Spans x from -400 to 400 and y from -1685 to 1685, giving a page 800 points wide and
        /// 3370 points tall for tickets.
        /// </summary>
        private Rectangle pagina = new Rectangle(-400, -1685, 400, 1685);
        #endregion

        #region FIELDS

        /// <summary>
        /// Only the ticket constructor sets _ticketDTO and _cell; only the report constructor sets
        /// header_table, content_table and report_name.
        /// </summary>
        private TicketDTO _ticketDTO;
        private TypeReport _type;
        private PdfPCell _cell;
        private string[] header_table;
        private string[,] content_table;
        private string report_name;

        #endregion

        /// <summary>
        /// Reassigned on every show call; no other member reads it.
        /// </summary>
        private PdfWriter writer;

        /// <summary>
        /// Builds one borderless spacer cell that setspaces adds to the table again and again.
        /// </summary>
        public TicketDocument(TicketDTO ticketDTO, TypeReport type)
        {
            _ticketDTO = ticketDTO;
            _type = type;

            _cell = new PdfPCell(empty);
            _cell.Border = 0;
        }

        /// <summary>
        /// Leaves _ticketDTO and _cell null, so an instance built this way can only be shown with
        /// REPORTE; any other type dereferences the null DTO in show.
        /// </summary>
        public TicketDocument(string report_name, string[] header, string[,] content, TypeReport type)
        {
            this.report_name = report_name;
            this.header_table = header;
            this.content_table = content;
            this._type = type;
        }

        /// <summary>
        /// The returned name is relative. Some prefixes have an underscore and some do not: id 123
        /// gives "PINES_123.PDF" but "SUBSIDIO123.PDF". Each case opens the document before adding
        /// to it and closes it afterwards to finish the file.
        /// </summary>
        public string show()
        {
            string file_name = null; Document document = null;

            switch (_type)
            {
                case TypeReport.LOTERIA:
                    file_name = "LOTERIA_" + _ticketDTO.IdTransaccion + ".PDF";
                    document = new Document(pagina);
                    document.SetMargins(10, 10, 10, 10);
                    // FileMode.Create overwrites any existing file with the same name, so showing
                    // the same transaction twice replaces the earlier PDF.
                    writer = PdfWriter.GetInstance(document, new FileStream(file_name, FileMode.Create));
                    document.Open();
                    document.Add(createTicket(_ticketDTO));
                    document.Close();
                    break;
                case TypeReport.PINES:
                    file_name = "PINES_" + _ticketDTO.IdTransaccion + ".PDF";
                    document = new Document(pagina);
                    document.SetMargins(10, 10, 10, 10);
                    writer = PdfWriter.GetInstance(document, new FileStream(file_name, FileMode.Create));
                    document.Open();
                    document.Add(createTicket(_ticketDTO));
                    document.Close();
                    break;
                case TypeReport.RECARGA:
                    file_name = "RECARGA_" + _ticketDTO.IdTransaccion + ".PDF";
                    document = new Document(pagina);
                    document.SetMargins(10, 10, 10, 10);
                    writer = PdfWriter.GetInstance(document, new FileStream(file_name, FileMode.Create));
                    document.Open();
                    document.Add(createTicket(_ticketDTO));
                    document.Close();
                    break;
                case TypeReport.REPORTE:
                    file_name = "REPORTE_" + report_name + ".PDF";
                    // Uses a rotated Letter page, so reports are landscape instead of the tall
                    // ticket page.
                    document = new Document(PageSize.Letter.Rotate());
                    document.SetMargins(10, 10, 10, 10);
                    writer = PdfWriter.GetInstance(document, new FileStream(file_name, FileMode.Create));
                    document.Open();
                    document.Add(createReport());
                    document.Close();
                    break;
                case TypeReport.SUBSIDIO:
                    file_name = "SUBSIDIO" + _ticketDTO.IdTransaccion + ".PDF";
                    document = new Document(pagina);
                    document.SetMargins(10, 10, 10, 10);
                    writer = PdfWriter.GetInstance(document, new FileStream(file_name, FileMode.Create));
                    document.Open();
                    document.Add(createTicket(_ticketDTO));
                    document.Close();
                    break;
                case TypeReport.TUSUERTE:
                    file_name = "TUSUERTE" + _ticketDTO.IdTransaccion + ".PDF";
                    document = new Document(pagina);
                    document.SetMargins(10, 10, 10, 10);
                    writer = PdfWriter.GetInstance(document, new FileStream(file_name, FileMode.Create));
                    document.Open();
                    document.Add(createTicket(_ticketDTO));
                    document.Close();
                    break;
                case TypeReport.ACEPTACION:
                    file_name = "ACEPTACION_" + _ticketDTO.IdTransaccion + ".PDF";
                    document = new Document(pagina);
                    document.SetMargins(10, 10, 10, 10);
                    writer = PdfWriter.GetInstance(document, new FileStream(file_name, FileMode.Create));
                    document.Open();
                    document.Add(createTicket(_ticketDTO));
                    document.Close();
                    break;
                case TypeReport.DEVOLUCION:
                    file_name = "DEVOLUCION" + _ticketDTO.IdTransaccion + ".PDF";
                    document = new Document(pagina);
                    document.SetMargins(10, 10, 10, 10);
                    writer = PdfWriter.GetInstance(document, new FileStream(file_name, FileMode.Create));
                    document.Open();
                    document.Add(createTicket(_ticketDTO));
                    document.Close();
                    break;
                // NORMAL and any value not listed above fall through to the default ticket layout
                // with the "OBDARIX" prefix.
                case TypeReport.NORMAL:                
                default:
                    file_name = "OBDARIX" + _ticketDTO.IdTransaccion + ".PDF";
                    document = new Document(pagina);
                    document.SetMargins(10, 10, 10, 10);
                    writer = PdfWriter.GetInstance(document, new FileStream(file_name, FileMode.Create));
                    document.Open();
                    document.Add(createTicket(_ticketDTO));
                    document.Close();
                    break;

            }
            return file_name;
        }

        #region METODOS AUXILIARES
        /// <summary>
        /// Builds one column per header entry and fills cells row by row. A 4-entry header with a
        /// 2×4 content array gives 4 gray header cells followed by 8 body cells, making three rows.
        /// </summary>
        private PdfPTable createReport()
        {
            // The column count comes only from header_table. If content_table has a different
            // second dimension, body cells wrap every header_table.Length cells rather than lining
            // up with the headers.
            PdfPTable tabla = new PdfPTable(header_table.Length);
            tabla.WidthPercentage = 100;
            tabla.DefaultCell.Padding = 3;

            Phrase column = null; PdfPCell cell = null;
            for (int i = 0; i < header_table.Length; i++)
            {
                column = new Phrase(header_table[i],table_header);
                cell = new PdfPCell(column);
                cell.BackgroundColor = BaseColor.LightGray;
                tabla.AddCell(cell);
            }

            for (int i = 0; i < content_table.GetLength(0); i++)
            {
                for (int j = 0; j < content_table.GetLength(1); j++)
                {
                    column = new Phrase(content_table[i, j],informe);
                    cell = new PdfPCell(column);
                    tabla.AddCell(cell);
                }
            }

            return tabla;
        }

        /// <summary>
        /// Stacks rows in a single column: optional logo, header, transaction id, body,
        /// instructions, optional image, then footer, with blank spacer rows between the middle
        /// sections.
        /// </summary>
        private PdfPTable createTicket(TicketDTO dto)
        {
            PdfPTable tabla = new PdfPTable(1);

            tabla.WidthPercentage = 100;
            tabla.DefaultCell.Padding = 5;
            PdfPCell celda = null;
            Image imagen=null;
            // A logo that iTextSharp cannot decode is skipped silently, and the ticket is built
            // without it.
            try
            {
                if (dto.Logo != null)
                {
                    imagen = Image.GetInstance(dto.Logo);
                    celda = new PdfPCell(imagen);
                    celda.VerticalAlignment = Element.ALIGN_CENTER;
                    celda.HorizontalAlignment = Element.ALIGN_CENTER;
                    celda.UseAscender = true;
                    celda.Border = 0;
                    tabla.AddCell(celda);
                }
            }
            catch (Exception)
            {
            }
            Phrase frase = new Phrase(dto.Encabezado, header);
            celda = new PdfPCell(frase);
            celda.VerticalAlignment = Element.ALIGN_CENTER;
            celda.HorizontalAlignment = Element.ALIGN_CENTER;
            celda.UseAscender = true;
            celda.Border = 0;
            tabla.AddCell(celda);
            // Passing 3 adds two blank rows, because setspaces adds num - 1 cells.
            setspaces(ref tabla, 3);
            frase = new Phrase(dto.IdTransaccion, id);
            celda = new PdfPCell(frase);
            celda.Colspan = 2;
            celda.VerticalAlignment = Element.ALIGN_CENTER;
            celda.HorizontalAlignment = Element.ALIGN_CENTER;
            celda.UseAscender = true;
            celda.Border = 0;
            tabla.AddCell(celda);
            setspaces(ref tabla, 2);
            frase = new Phrase(dto.Cuerpo, content);
            celda = new PdfPCell(frase);
            celda.Colspan = 2;
            celda.VerticalAlignment = Element.ALIGN_LEFT;
            celda.HorizontalAlignment = Element.ALIGN_CENTER;
            celda.UseAscender = true;
            celda.Border = 0;
            tabla.AddCell(celda);
            setspaces(ref tabla, 3);
            frase = new Phrase(dto.Instrucciones, instrucciones);
            celda = new PdfPCell(frase);
            celda.Colspan = 2;
            celda.VerticalAlignment = Element.ALIGN_CENTER;
            celda.HorizontalAlignment = Element.ALIGN_CENTER;
            celda.UseAscender = true;
            celda.Border = 0;
            tabla.AddCell(celda);
            setspaces(ref tabla, 2);
            // Unlike the logo, this image is not inside a try block, so a decode failure
            // propagates out of createTicket and show.
            if (dto.Imagen != null)
            {
                imagen = Image.GetInstance(dto.Imagen);
                celda = new PdfPCell(imagen);
                celda.VerticalAlignment = Element.ALIGN_CENTER;
                celda.HorizontalAlignment = Element.ALIGN_CENTER;
                celda.UseAscender = true;
                celda.Border = 0;
                tabla.AddCell(celda);
            }
            frase = new Phrase(dto.Piedepagina, footer);
            celda = new PdfPCell(frase);
            celda.Colspan = 2;
            celda.VerticalAlignment = Element.ALIGN_CENTER;
            celda.HorizontalAlignment = Element.ALIGN_CENTER;
            celda.UseAscender = true;
            celda.Border = 0;
            tabla.AddCell(celda);

            return tabla;
        }
        #endregion

        #region METODO AUXILIARES

        /// <summary>
        /// Adds num - 1 copies of the shared spacer cell, so num of 1 or less adds nothing. It
        /// relies on _cell, which only the ticket constructor creates.
        /// </summary>
        protected void setspaces(ref PdfPTable table, int num)
        {
            for (int i = 0; i < num - 1; i++)
            {
                table.AddCell(_cell);
            }
        }
        #endregion
    }
}
