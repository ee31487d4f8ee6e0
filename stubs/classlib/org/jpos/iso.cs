// Stand-in for jPOS's ISO 8583 messages (org.jpos.iso): ISOMsg and its fields, ISOException,
// ISOUtil, ISODate, and the packagers this program names (the MTI, the bitmap, fixed and
// variable-length text, variable-length binary). Written from its callers: only what they use.
// Text goes on the wire as ISO-8859-1, one byte a character; a text value in a binary field as
// UTF-8, the charset of the java.lang stand-in's String.getBytes and new String(byte[]).
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace org.jpos.iso
{
    public class ISOException : java.lang.Exception
    {
        public ISOException(string message) : base(message) { }
        public ISOException(string message, global::System.Exception cause) : base(message, cause) { }
    }

    /// <summary>A message or one of its fields.</summary>
    public abstract class ISOComponent : java.lang.Object
    {
        internal int number = -1;
        internal ISOComponent() { }
        /// <summary>A string for a text field, a byte[] for a binary one.</summary>
        internal virtual object Value { get { return null; } }
    }

    public class ISOField : ISOComponent
    {
        private readonly string value;
        public ISOField(int n, string value) { number = n; this.value = value; }
        internal override object Value { get { return value; } }
    }

    public class ISOBinaryField : ISOComponent
    {
        private readonly byte[] value;
        public ISOBinaryField(int n, byte[] value) { number = n; this.value = value; }
        internal override object Value { get { return value; } }
    }

    /// <summary>An ISO 8583 message: fields by number, 0 being the MTI.</summary>
    public class ISOMsg : ISOComponent
    {
        private SortedDictionary<int, ISOComponent> fields = new SortedDictionary<int, ISOComponent>();

        /// <summary>A field with a null value is removed, as unset would.</summary>
        public virtual void set(ISOComponent c)
        {
            if (c == null || c is ISOMsg) throw new ISOException("only a field can be set in a message");
            if (c.number < 0 || c.number > 128) throw new ISOException("invalid field number " + c.number);
            if (c.Value == null) fields.Remove(c.number);
            else fields[c.number] = c;
        }
        public virtual void set(int fldno, string value) { set(new ISOField(fldno, value)); }
        public virtual void set(int fldno, byte[] value) { set(new ISOBinaryField(fldno, value)); }
        public virtual void unset(int fldno) { fields.Remove(fldno); }
        public virtual bool hasField(int fldno) { return fields.ContainsKey(fldno); }

        /// <summary>The field's string, or byte[] for a binary field; null when absent.</summary>
        public virtual object getValue(int fldno) { return fields.TryGetValue(fldno, out ISOComponent c) ? c.Value : null; }

        /// <summary>The field's text; a binary field's bytes are read as UTF-8 text.</summary>
        public virtual string getString(int fldno) { return fields.TryGetValue(fldno, out ISOComponent c) ? Wire.Text(c.Value) : null; }

        public virtual void setMTI(string mti) { set(new ISOField(0, mti)); }
        public virtual string getMTI()
        {
            if (!hasField(0)) throw new ISOException("MTI not available");
            return getString(0);
        }

        /// <summary>A request's MTI becomes its response's: the third digit goes up by one (0220 →
        /// 0230, 0800 → 0810). An MTI that is no request fails.</summary>
        public virtual void setResponseMTI()
        {
            string mti = getMTI();
            if (mti.Length != 4 || mti[2] < '0' || mti[2] > '8' || (mti[2] - '0') % 2 != 0)
                throw new ISOException("not a request MTI: " + mti);
            setMTI(mti.Substring(0, 2) + (char)(mti[2] + 1) + mti.Substring(3));
        }

        public virtual object clone()
        {
            var copy = (ISOMsg)MemberwiseClone();
            copy.fields = new SortedDictionary<int, ISOComponent>();
            foreach (var f in fields)
                copy.fields[f.Key] = f.Value.Value is byte[] b ? new ISOBinaryField(f.Key, (byte[])b.Clone()) : f.Value;
            return copy;
        }

        internal ISOComponent getComponent(int fldno) { return fields.TryGetValue(fldno, out ISOComponent c) ? c : null; }
        internal IEnumerable<int> fieldNumbers() { return fields.Keys; }

        /// <summary>One line: each field as n='text', binary ones as n=&lt;k bytes&gt;; long text is cut.</summary>
        public override string toString()
        {
            var text = new global::System.Text.StringBuilder("ISOMsg[");
            bool first = true;
            foreach (var f in fields)
            {
                text.Append(first ? "" : " ").Append(f.Key).Append('=');
                first = false;
                if (f.Value.Value is byte[] b) text.Append('<').Append(b.Length).Append(" bytes>");
                else
                {
                    string s = (string)f.Value.Value;
                    text.Append('\'').Append(s.Length > 100 ? s.Substring(0, 100) + "...(" + s.Length + " chars)" : s).Append('\'');
                }
            }
            return text.Append(']').ToString();
        }
    }

    public static class ISOUtil
    {
        /// <summary>Zeros on the left up to len; longer text fails.</summary>
        public static string zeropad(string s, int len) { return padleft(s, len, '0'); }

        /// <summary>c on the left up to len; longer text fails.</summary>
        public static string padleft(string s, int len, char c)
        {
            if (s.Length > len) throw new ISOException("invalid len " + s.Length + "/" + len);
            return new string(c, len - s.Length) + s;
        }

        /// <summary>Every leading c removed ("" when nothing else is left).</summary>
        public static string unPadLeft(string s, char c)
        {
            int i = 0;
            while (i < s.Length && s[i] == c) i++;
            return s.Substring(i);
        }

        /// <summary>Every leading zero removed.</summary>
        public static string zeroUnPad(string s) { return unPadLeft(s, '0'); }
    }

    public static class ISODate
    {
        /// <summary>Local time as MMddHHmmss.</summary>
        public static string getDateTime(java.util.Date d) { return d.Local.ToString("MMddHHmmss", CultureInfo.InvariantCulture); }
    }

    public interface ISOPackager
    {
        byte[] pack(ISOComponent m);
        /// <summary>Fills m from b; returns the bytes used.</summary>
        int unpack(ISOComponent m, byte[] b);
    }

    /// <summary>
    /// A message packed field after field: the MTI with field packager 0; when emitBitMap, the
    /// bitmap with packager 1 and then the fields it marks from getFirstField on; without a
    /// bitmap, every field from getFirstField to the last packager, each one required.
    /// </summary>
    public abstract class ISOBasePackager : java.lang.Object, ISOPackager
    {
        private ISOFieldPackager[] fieldPackagers = new ISOFieldPackager[0];

        public virtual void setFieldPackager(ISOFieldPackager[] fld) { fieldPackagers = fld; }
        protected virtual bool emitBitMap() { return true; }
        protected virtual int getFirstField() { return emitBitMap() ? 2 : 1; }

        private ISOFieldPackager Packager(int n)
        {
            if (n >= fieldPackagers.Length || fieldPackagers[n] == null) throw new ISOException("field " + n + " has no packager");
            return fieldPackagers[n];
        }

        public virtual byte[] pack(ISOComponent c)
        {
            if (!(c is ISOMsg m)) throw new ISOException("only an ISOMsg can be packed");
            var @out = new MemoryStream();
            void Write(int n, ISOComponent f) { byte[] b = Packager(n).pack(n, f); @out.Write(b, 0, b.Length); }

            Write(0, m.getComponent(0) ?? throw new ISOException("field 0 (MTI) missing"));
            int first = getFirstField();
            if (emitBitMap())
            {
                var present = new List<int>();
                foreach (int n in m.fieldNumbers())
                    if (n >= first) { Packager(n); present.Add(n); }
                byte[] bitmap = Bitmap().packBitmap(present);
                @out.Write(bitmap, 0, bitmap.Length);
                foreach (int n in present) Write(n, m.getComponent(n));
            }
            else
            {
                for (int n = first; n < fieldPackagers.Length; n++)
                    if (fieldPackagers[n] != null)
                        Write(n, m.getComponent(n) ?? throw new ISOException("field " + n + " missing (a message without bitmap carries every field)"));
            }
            return @out.ToArray();
        }

        public virtual int unpack(ISOComponent c, byte[] b)
        {
            if (!(c is ISOMsg m)) throw new ISOException("only an ISOMsg can be unpacked");
            int offset = 0;
            m.set(Packager(0).unpack(0, b, ref offset));
            int first = getFirstField();
            if (emitBitMap())
            {
                foreach (int n in Bitmap().unpackBitmap(b, ref offset))
                    if (n >= first) m.set(Packager(n).unpack(n, b, ref offset));
            }
            else
            {
                for (int n = first; n < fieldPackagers.Length; n++)
                    if (fieldPackagers[n] != null) m.set(fieldPackagers[n].unpack(n, b, ref offset));
            }
            return offset;
        }

        private IFB_BITMAP Bitmap()
        {
            return Packager(1) as IFB_BITMAP ?? throw new ISOException("field packager 1 is not a bitmap");
        }
    }

    /// <summary>Packs one field. The kinds: fixed-length numbers (zeros on the left) and text
    /// (spaces on the right), and text or bytes after an ASCII length of a set number of digits.</summary>
    public abstract class ISOFieldPackager : java.lang.Object
    {
        internal enum Kind { Numeric, Char, Text, Binary, Bitmap }

        private readonly int length;
        private readonly string description;
        private readonly Kind kind;
        private readonly int digits;

        internal ISOFieldPackager(int length, string description, Kind kind, int digits)
        {
            if (digits > 0 && length.ToString(CultureInfo.InvariantCulture).Length > digits)
                throw new java.lang.IllegalArgumentException(description + ": length " + length + " does not fit in " + digits + " digits");
            this.length = length;
            this.description = description;
            this.kind = kind;
            this.digits = digits;
        }

        public virtual int getLength() { return length; }
        public virtual string getDescription() { return description; }

        private ISOException Fault(int n, string what) { return new ISOException("field " + n + " (" + description + "): " + what); }

        internal virtual byte[] pack(int n, ISOComponent c)
        {
            object value = c.Value;
            switch (kind)
            {
                case Kind.Numeric:
                case Kind.Char:
                    string s = Wire.Text(value);
                    if (s.Length > length) throw Fault(n, "'" + s + "' is longer than " + length);
                    return Wire.Latin1(kind == Kind.Numeric ? ISOUtil.zeropad(s, length) : s.PadRight(length));
                default:
                    byte[] data = value is byte[] b ? b : kind == Kind.Binary ? Wire.Utf8((string)value) : Wire.Latin1((string)value);
                    if (data.Length > length) throw Fault(n, data.Length + " bytes, longer than " + length);
                    byte[] packed = new byte[digits + data.Length];
                    Wire.Latin1(data.Length.ToString(CultureInfo.InvariantCulture).PadLeft(digits, '0')).CopyTo(packed, 0);
                    data.CopyTo(packed, digits);
                    return packed;
            }
        }

        internal virtual ISOComponent unpack(int n, byte[] b, ref int offset)
        {
            int size = length;
            if (kind == Kind.Text || kind == Kind.Binary)
            {
                string prefix = Wire.Latin1(Take(n, b, ref offset, digits));
                if (!int.TryParse(prefix, NumberStyles.None, CultureInfo.InvariantCulture, out size) || size > length)
                    throw Fault(n, "bad length '" + prefix + "'");
            }
            byte[] data = Take(n, b, ref offset, size);
            return kind == Kind.Binary ? new ISOBinaryField(n, data) : (ISOComponent)new ISOField(n, Wire.Latin1(data));
        }

        internal byte[] Take(int n, byte[] b, ref int offset, int count)
        {
            if (offset + count > b.Length) throw Fault(n, "the message ends " + (offset + count - b.Length) + " bytes early");
            byte[] part = new byte[count];
            global::System.Array.Copy(b, offset, part, 0, count);
            offset += count;
            return part;
        }
    }

    /// <summary>A fixed-length number, zeros on the left.</summary>
    public class IFA_NUMERIC : ISOFieldPackager { public IFA_NUMERIC(int len, string description) : base(len, description, Kind.Numeric, 0) { } }

    /// <summary>Fixed-length text, spaces on the right.</summary>
    public class IFA_CHAR : ISOFieldPackager { public IFA_CHAR(int len, string description) : base(len, description, Kind.Char, 0) { } }

    /// <summary>Text up to len characters after a 2-digit length.</summary>
    public class IFA_LLCHAR : ISOFieldPackager { public IFA_LLCHAR(int len, string description) : base(len, description, Kind.Text, 2) { } }

    /// <summary>Text up to len characters after a 3-digit length.</summary>
    public class IFA_LLLCHAR : ISOFieldPackager { public IFA_LLLCHAR(int len, string description) : base(len, description, Kind.Text, 3) { } }

    /// <summary>Text up to len characters after a 5-digit length.</summary>
    public class IFA_LLLLLCHAR : ISOFieldPackager { public IFA_LLLLLCHAR(int len, string description) : base(len, description, Kind.Text, 5) { } }

    /// <summary>Bytes up to len after a 6-digit length.</summary>
    public class IFA_LLLLLLBINARY : ISOFieldPackager { public IFA_LLLLLLBINARY(int len, string description) : base(len, description, Kind.Binary, 6) { } }

    /// <summary>The bitmap as 8 bytes, or 16 (len) when a field above 64 is present: bit k, from
    /// the left, marks field k; bit 1 marks the second 8 bytes.</summary>
    public class IFB_BITMAP : ISOFieldPackager
    {
        public IFB_BITMAP(int len, string description) : base(len, description, Kind.Bitmap, 0) { }

        internal byte[] packBitmap(List<int> present)
        {
            bool secondary = present.Exists(n => n > 64);
            int size = secondary ? 16 : 8;
            if (size > getLength() || present.Exists(n => n > 128)) throw new ISOException("field " + present[present.Count - 1] + " does not fit in the bitmap");
            byte[] bits = new byte[size];
            if (secondary) bits[0] |= 0x80;
            foreach (int n in present) bits[(n - 1) / 8] |= (byte)(0x80 >> (n - 1) % 8);
            return bits;
        }

        internal List<int> unpackBitmap(byte[] b, ref int offset)
        {
            byte[] bits = Take(1, b, ref offset, 8);
            bool secondary = (bits[0] & 0x80) != 0;
            if (secondary)
            {
                if (getLength() < 16) throw new ISOException("field 1 (" + getDescription() + "): a second bitmap is not allowed");
                byte[] all = new byte[16];
                bits.CopyTo(all, 0);
                Take(1, b, ref offset, 8).CopyTo(all, 8);
                bits = all;
            }
            var present = new List<int>();
            for (int n = 2; n <= bits.Length * 8; n++)
                if ((bits[(n - 1) / 8] & 0x80 >> (n - 1) % 8) != 0) present.Add(n);
            return present;
        }
    }

    internal static class Wire
    {
        internal static string Text(object value) { return value is byte[] b ? java.lang.String.newhelper(b) : (string)value; }
        internal static byte[] Utf8(string s) { return java.lang.String.instancehelper_getBytes(s); }
        internal static byte[] Latin1(string s)
        {
            byte[] b = new byte[s.Length];
            for (int i = 0; i < s.Length; i++) b[i] = s[i] <= 0xFF ? (byte)s[i] : (byte)'?';
            return b;
        }
        internal static string Latin1(byte[] b)
        {
            char[] c = new char[b.Length];
            for (int i = 0; i < b.Length; i++) c[i] = (char)b[i];
            return new string(c);
        }
    }
}
