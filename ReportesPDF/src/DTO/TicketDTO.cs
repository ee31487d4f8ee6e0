/*
 * Holds the text and image data for one printed ticket, which TicketDocument reads field by field
 * to build the PDF rows. Every property is a plain get/set over its private field, with no
 * validation. A null text yields an empty row, while a null Logo or Imagen leaves that image row
 * out of the ticket entirely.
 */
namespace ReportesPDF.DTO
{
    public class TicketDTO
    {
        private string _encabezado;
        private string _idTransaccion;
        private string _titulo;
        private string _piedepagina;
        private string _cuerpo;
        private string _instrucciones;
        private byte[] _imagen;
        private byte[] _logo;

        public byte[] Logo
        {
            get { return _logo; }
            set { _logo = value; }
        }

        public string Encabezado
        {
            get { return _encabezado; }
            set { _encabezado = value; }
        }

        public string IdTransaccion
        {
            get { return _idTransaccion; }
            set { _idTransaccion = value; }
        }

        public string Titulo
        {
            get { return _titulo; }
            set { _titulo = value; }
        }

        public string Piedepagina
        {
            get { return _piedepagina; }
            set { _piedepagina = value; }
        }

        public string Cuerpo
        {
            get { return _cuerpo; }
            set { _cuerpo = value; }
        }

        public string Instrucciones
        {
            get { return _instrucciones; }
            set { _instrucciones = value; }
        }

        public byte[] Imagen
        {
            get { return _imagen; }
            set { _imagen = value; }
        }
    }
}
