// Stand-in for the Java class library's java.io as IKVM exposes it: the streams, readers and
// writers this program calls, over .NET streams.
using System.Text;

namespace java.io
{
    /// <summary>java.io.Serializable in IKVM's form: a struct wrapping the object, with the
    /// interface classes implement.</summary>
    public struct Serializable
    {
        private object __ref;
        public interface __Interface { }
        public static Serializable Cast(object o) { Serializable s; s.__ref = o; return s; }
    }

    public interface Closeable { void close(); }

    public class IOException : java.lang.Exception
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
        public IOException(global::System.Exception cause) : base(cause) { }
    }
    public class FileNotFoundException : IOException { public FileNotFoundException(string message) : base(message) { } }
    public class EOFException : IOException { public EOFException() { } }
    public class UTFDataFormatException : IOException { public UTFDataFormatException(string message) : base(message) { } }

    public abstract class OutputStream : java.lang.Object, Closeable
    {
        public abstract void write(int b);
        public virtual void write(byte[] b) { write(b, 0, b.Length); }
        /// <summary>
        /// No bounds check precedes the loop. A bad off or len gives a .NET
        /// IndexOutOfRangeException partway through, after some bytes are written, where Java's
        /// OutputStream throws IndexOutOfBoundsException before writing any.
        /// </summary>
        public virtual void write(byte[] b, int off, int len) { for (int i = 0; i < len; i++) write(b[off + i]); }
        public virtual void flush() { }
        public virtual void close() { }
    }

    /// <summary>An OutputStream over a .NET stream.</summary>
    public class StreamOutputStream : OutputStream
    {
        private readonly global::System.IO.Stream stream;
        public StreamOutputStream(global::System.IO.Stream stream) { this.stream = stream; }
        public override void write(int b) { stream.WriteByte((byte)b); }
        public override void write(byte[] b, int off, int len) { stream.Write(b, off, len); }
        public override void flush() { stream.Flush(); }
        public override void close() { stream.Dispose(); }
    }

    public class FileOutputStream : StreamOutputStream
    {
        public FileOutputStream(string name) : this(name, false) { }
        public FileOutputStream(string name, bool append) : base(Open(name, append)) { }
        private static global::System.IO.Stream Open(string name, bool append)
        {
            try { return new global::System.IO.FileStream(name, append ? global::System.IO.FileMode.Append : global::System.IO.FileMode.Create, global::System.IO.FileAccess.Write, global::System.IO.FileShare.ReadWrite); }
            catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException)
            {
                throw new FileNotFoundException(name + " (" + e.Message + ")");
            }
        }
    }

    public class ByteArrayOutputStream : OutputStream
    {
        private readonly global::System.IO.MemoryStream buffer = new global::System.IO.MemoryStream();
        public override void write(int b) { buffer.WriteByte((byte)b); }
        public override void write(byte[] b, int off, int len) { buffer.Write(b, off, len); }
        public byte[] toByteArray() { return buffer.ToArray(); }
        public override string toString() { return Encoding.UTF8.GetString(buffer.ToArray()); }
    }

    public class PrintStream : OutputStream
    {
        private readonly object sink;
        public PrintStream(OutputStream @out) { sink = @out; }
        public PrintStream(global::System.IO.Stream stream) { sink = stream; }
        public override void write(int b) { write(new[] { (byte)b }, 0, 1); }
        /// <summary>
        /// Exceptions from the sink pass straight to the caller, while Java's PrintStream never
        /// throws IOException and only records it for checkError.
        /// </summary>
        public override void write(byte[] b, int off, int len)
        {
            lock (this)
            {
                if (sink is OutputStream o) o.write(b, off, len);
                else ((global::System.IO.Stream)sink).Write(b, off, len);
            }
        }
        /// <summary>
        /// Text is always encoded as UTF-8 and flushed on every print, where Java's PrintStream
        /// uses the platform's default charset and flushes only when made with autoflush.
        /// </summary>
        public void print(string s) { byte[] b = Encoding.UTF8.GetBytes(s ?? "null"); write(b, 0, b.Length); flush(); }
        public void print(object o) { print(java.lang.String.valueOf(o)); }
        public void println() { print("\n"); }
        public void println(string s) { print((s ?? "null") + "\n"); }
        public void println(object o) { println(java.lang.String.valueOf(o)); }
        public override void flush()
        {
            lock (this)
            {
                if (sink is OutputStream o) o.flush();
                else ((global::System.IO.Stream)sink).Flush();
            }
        }
        public override void close()
        {
            lock (this)
            {
                if (sink is OutputStream o) o.close();
                else ((global::System.IO.Stream)sink).Dispose();
            }
        }
    }

    public abstract class InputStream : java.lang.Object, Closeable
    {
        /// <summary>The next byte, 0..255, or -1 at the end.</summary>
        public abstract int read();
        public virtual int read(byte[] b, int off, int len)
        {
            int n = 0;
            for (; n < len; n++)
            {
                int c = read();
                if (c < 0) return n == 0 ? -1 : n;
                b[off + n] = (byte)c;
            }
            return n;
        }
        public virtual void close() { }
    }

    public class ByteArrayInputStream : InputStream
    {
        private readonly byte[] buf;
        private int pos;
        public ByteArrayInputStream(byte[] buf) { this.buf = buf; }
        public override int read() { return pos < buf.Length ? buf[pos++] : -1; }
    }

    public class DataOutputStream : OutputStream
    {
        private readonly OutputStream @out;
        public DataOutputStream(OutputStream @out) { this.@out = @out; }
        public override void write(int b) { @out.write(b); }
        public override void write(byte[] b, int off, int len) { @out.write(b, off, len); }
        public override void flush() { @out.flush(); }
        public override void close() { @out.close(); }

        /// <summary>Java's modified UTF-8, after a two-byte length.</summary>
        public void writeUTF(string s)
        {
            var bytes = new global::System.Collections.Generic.List<byte>();
            foreach (char c in s)
            {
                if (c >= 0x0001 && c <= 0x007F) bytes.Add((byte)c);
                else if (c <= 0x07FF) { bytes.Add((byte)(0xC0 | (c >> 6) & 0x1F)); bytes.Add((byte)(0x80 | c & 0x3F)); }
                else { bytes.Add((byte)(0xE0 | (c >> 12) & 0x0F)); bytes.Add((byte)(0x80 | (c >> 6) & 0x3F)); bytes.Add((byte)(0x80 | c & 0x3F)); }
            }
            if (bytes.Count > 65535) throw new UTFDataFormatException("encoded string too long: " + bytes.Count + " bytes");
            write(bytes.Count >> 8 & 0xFF);
            write(bytes.Count & 0xFF);
            write(bytes.ToArray(), 0, bytes.Count);
        }
    }

    public class DataInputStream : InputStream
    {
        private readonly InputStream @in;
        public DataInputStream(InputStream @in) { this.@in = @in; }
        public override int read() { return @in.read(); }
        private int readByte() { int b = @in.read(); if (b < 0) throw new EOFException(); return b; }

        public string readUTF()
        {
            int length = readByte() << 8 | readByte();
            var text = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                int a = readByte();
                if (a < 0x80) text.Append((char)a);
                else if ((a & 0xE0) == 0xC0) { text.Append((char)((a & 0x1F) << 6 | Next())); i++; }
                else if ((a & 0xF0) == 0xE0) { text.Append((char)((a & 0x0F) << 12 | Next() << 6 | Next())); i += 2; }
                else throw new UTFDataFormatException("malformed input around byte " + i);
            }
            return text.ToString();
        }
        private int Next()
        {
            int b = readByte();
            if ((b & 0xC0) != 0x80) throw new UTFDataFormatException("malformed input");
            return b & 0x3F;
        }
    }

    public abstract class Reader : java.lang.Object, Closeable
    {
        public abstract int read(char[] cbuf, int off, int len);
        public virtual void close() { }
    }

    /// <summary>Decodes the stream's bytes as UTF-8.</summary>
    public class InputStreamReader : Reader
    {
        private readonly global::System.IO.StreamReader reader;
        /// <summary>
        /// Decoding is fixed to UTF-8, whereas Java's InputStreamReader without a charset uses the
        /// platform default; ByteArrayOutputStream.toString above is fixed to UTF-8 in the same
        /// way.
        /// </summary>
        public InputStreamReader(InputStream @in) { reader = new global::System.IO.StreamReader(new InputStreamAdapter(@in), new UTF8Encoding(false)); }
        public override int read(char[] cbuf, int off, int len)
        {
            try
            {
                int n = reader.Read(cbuf, off, len);
                return n == 0 && len > 0 ? -1 : n;
            }
            catch (global::System.IO.IOException e) { throw new IOException(e); }
        }
        public override void close() { reader.Dispose(); }

        private sealed class InputStreamAdapter : global::System.IO.Stream
        {
            private readonly InputStream @in;
            public InputStreamAdapter(InputStream @in) { this.@in = @in; }
            public override int Read(byte[] buffer, int offset, int count) { int n = @in.read(buffer, offset, count); return n < 0 ? 0 : n; }
            public override bool CanRead { get { return true; } }
            public override bool CanSeek { get { return false; } }
            public override bool CanWrite { get { return false; } }
            public override long Length { get { throw new global::System.NotSupportedException(); } }
            public override long Position { get { throw new global::System.NotSupportedException(); } set { throw new global::System.NotSupportedException(); } }
            public override void Flush() { }
            public override long Seek(long offset, global::System.IO.SeekOrigin origin) { throw new global::System.NotSupportedException(); }
            public override void SetLength(long value) { throw new global::System.NotSupportedException(); }
            public override void Write(byte[] buffer, int offset, int count) { throw new global::System.NotSupportedException(); }
        }
    }

    public class StringWriter : java.lang.Object, Closeable
    {
        private readonly StringBuilder buffer = new StringBuilder();
        public void write(char[] cbuf, int off, int len) { buffer.Append(cbuf, off, len); }
        public void close() { }
        public override string toString() { return buffer.ToString(); }
    }
}

namespace java.net
{
    public class SocketException : java.io.IOException { public SocketException(string message) : base(message) { } }
}
