// Stand-ins for Apache Commons Codec's Base64 and Apache Commons Daemon's interfaces, as this
// program calls them. The launcher (stubs/launcher) plays the daemon host's part.

namespace org.apache.commons.codec.binary
{
    public class Base64 : java.lang.Object
    {
        private const string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";

        public static byte[] encodeBase64(byte[] binaryData)
        {
            return binaryData == null ? null : global::System.Text.Encoding.ASCII.GetBytes(global::System.Convert.ToBase64String(binaryData));
        }

        /// <summary>Characters outside the Base64 alphabet are skipped; a partial last group is dropped.</summary>
        public static byte[] decodeBase64(byte[] base64Data)
        {
            if (base64Data == null) return null;
            var text = new global::System.Text.StringBuilder();
            foreach (byte b in base64Data)
                if (Alphabet.IndexOf((char)b) >= 0) text.Append((char)b);
            int rest = text.Length % 4;
            if (rest == 1) text.Length--;
            else if (rest > 0) text.Append('=', 4 - rest);
            return global::System.Convert.FromBase64String(text.ToString());
        }
    }
}

namespace org.apache.commons.daemon
{
    public interface DaemonContext { }

    public interface Daemon
    {
        void init(DaemonContext context);
        void start();
        void stop();
        void destroy();
    }
}
