// Stand-in for iText 2's com.lowagie.text.pdf.codec.Base64: only its InputStream, which decodes
// the Base64 text of the stream it wraps as it is read.
namespace com.lowagie.text.pdf.codec
{
    public class Base64 : java.lang.Object
    {
        public class InputStream : java.io.InputStream
        {
            private readonly java.io.InputStream source;
            private readonly byte[] decoded = new byte[3];
            private int count, position;

            public InputStream(java.io.InputStream source) { this.source = source; }

            public override int read()
            {
                if (position == count && !fill()) return -1;
                return decoded[position++];
            }

            /// <summary>Reads the next four alphabet characters, skipping white space and other
            /// bytes, and decodes them; false at the end.</summary>
            private bool fill()
            {
                var group = new char[4];
                int n = 0;
                while (n < 4)
                {
                    int c = source.read();
                    if (c < 0) break;
                    if (char.IsLetterOrDigit((char)c) && c < 128 || c == '+' || c == '/' || c == '=') group[n++] = (char)c;
                }
                if (n == 0) return false;
                if (n < 4) throw new java.io.IOException("Improperly padded Base64 input.");
                byte[] bytes;
                try { bytes = global::System.Convert.FromBase64CharArray(group, 0, 4); }
                catch (global::System.FormatException e) { throw new java.io.IOException(e.Message); }
                global::System.Array.Copy(bytes, decoded, bytes.Length);
                count = bytes.Length;
                position = 0;
                return count > 0;
            }
        }
    }
}
