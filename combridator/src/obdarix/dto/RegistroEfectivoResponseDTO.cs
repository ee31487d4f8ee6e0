namespace com.bridator.obdarix.dto
{
    /// <summary>
    /// Holds the outcome of a cash registration: response "00" or "99", and the error text.
    /// </summary>
    public class RegistroEfectivoResponseDTO : java.lang.Object
    {
        private string response = null;
        private string error = null;

        public virtual void setResponse(string response)
        {
            this.response = response;
        }

        public virtual void setError(string error)
        {
            this.error = error;
        }

        public virtual string getError()
        {
            return this.error;
        }

        public virtual string getResponse()
        {
            return this.response;
        }
    }
}
