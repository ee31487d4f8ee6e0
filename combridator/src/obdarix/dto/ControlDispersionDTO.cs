/*
 * Carries one call's result to its reader as four independent strings. Each has a setter that
 * stores the value as given and a getter that returns it, with no validation, so null, empty text
 * or a response code other than "00" or "99" passes through unchanged. Nothing links the fields,
 * so the error and data fields keep whatever was last set, whatever the response says.
 */
namespace com.bridator.obdarix.dto
    {
        /// <summary>
        /// Holds the outcome of one call: response "00" or "99", the error text, and for queries
        /// the decoded field 124 data. All fields start null, and dispositivo is never set by
        /// ControlDispersion.
        /// </summary>
        public class ControlDispersionDTO : java.lang.Object
        {
            private string dispositivo = null;
            private string response = null;
            private string error = null;
            private string dataresponse = null;

            /// <summary>
            /// These assignments repeat the null initializers above and change nothing; a new
            /// object starts with every getter returning null.
            /// </summary>
            public ControlDispersionDTO()
            {
                this.dispositivo = null;
                this.response = null;
                this.error = null;
                this.dataresponse =null;
            }

        public virtual void setResponse(string response)
            {
                this.response = response;
            }

        public virtual void setError(string error)
            {
                this.error = error;
            }

        public virtual void setDataresponse(string dataresponse)
            {
                this.dataresponse = dataresponse;
            }

        public virtual string getDataresponse()
            {
                return this.dataresponse;
            }

        public virtual string getDispositivo()
            {
                return this.dispositivo;
            }

            public virtual void setDispositivo(string dispositivo)
            {
                this.dispositivo = dispositivo;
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
