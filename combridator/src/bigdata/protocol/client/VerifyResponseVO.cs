namespace com.bridator.bigdata.protocol.client
{
    /// <summary>
    /// A stored fingerprint record as VerifyClient.consultarHuella reads it back: the document, the
    /// two templates and two images as Base64 text, or the error when there is none.
    /// </summary>
    public class VerifyResponseVO : java.lang.Object
    {
        private int id;
        private string documento;
        private string template1;
        private string template2;
        private string imagen1;
        private string imagen2;
        private string error;

        public virtual int getId() { return id; }
        public virtual void setId(int id) { this.id = id; }
        public virtual string getDocumento() { return documento; }
        public virtual void setDocumento(string documento) { this.documento = documento; }
        public virtual string getTemplate1() { return template1; }
        public virtual void setTemplate1(string template1) { this.template1 = template1; }
        public virtual string getTemplate2() { return template2; }
        public virtual void setTemplate2(string template2) { this.template2 = template2; }
        public virtual string getImagen1() { return imagen1; }
        public virtual void setImagen1(string imagen1) { this.imagen1 = imagen1; }
        public virtual string getImagen2() { return imagen2; }
        public virtual void setImagen2(string imagen2) { this.imagen2 = imagen2; }
        public virtual string getError() { return error; }
        public virtual void setError(string error) { this.error = error; }
    }
}
