// Stand-in for the Java class library's java.lang as IKVM exposes it to .NET code: only the
// members this program calls, with Java's meaning, done in .NET.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using global::System.Text.RegularExpressions;

namespace java.lang
{
    public class Object
    {
        public virtual string toString() { return getClass().getName() + "@" + hashCode().ToString("x"); }
        public override string ToString() { return toString(); }
        public virtual int hashCode() { return global::System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public Class getClass() { return new Class(GetType()); }
    }

    public sealed class Class : Object
    {
        internal readonly global::System.Type type;
        public Class(global::System.Type type) { this.type = type; }
        /// <summary>
        /// The .NET full name is returned, so a nested class reads Outer+Inner where Java writes
        /// Outer$Inner.
        /// </summary>
        public string getName() { return type.FullName; }
        public override string toString() { return (type.IsInterface ? "interface " : "class ") + getName(); }
    }

    public interface Runnable { void run(); }

    /// <summary>String's instance methods as IKVM's static helpers on .NET strings.</summary>
    public static class String
    {
        public static int instancehelper_length(string s) { return s.Length; }
        public static bool instancehelper_equals(string s, object o) { return s.Equals(o); }
        public static string instancehelper_trim(string s)
        {
            int b = 0, e = s.Length;
            while (b < e && s[b] <= ' ') b++;
            while (e > b && s[e - 1] <= ' ') e--;
            return s.Substring(b, e - b);
        }
        public static int instancehelper_indexOf(string s, string str) { return s.IndexOf(str, global::System.StringComparison.Ordinal); }
        public static int instancehelper_indexOf(string s, string str, int from)
        {
            if (from >= s.Length) return str.Length == 0 ? s.Length : -1;
            return s.IndexOf(str, global::System.Math.Max(from, 0), global::System.StringComparison.Ordinal);
        }
        public static string instancehelper_substring(string s, int begin) { return instancehelper_substring(s, begin, s.Length); }
        public static string instancehelper_substring(string s, int begin, int end)
        {
            if (begin < 0 || end > s.Length || begin > end)
                throw new StringIndexOutOfBoundsException("begin " + begin + ", end " + end + ", length " + s.Length);
            return s.Substring(begin, end - begin);
        }
        /// <summary>Java's split: the argument is a regex, trailing empty strings are dropped.</summary>
        public static string[] instancehelper_split(string s, string regex)
        {
            // .NET's Regex parses the pattern, so Java-only syntax such as possessive quantifiers
            // throws here instead of matching.
            var rx = new Regex(regex);
            if (!rx.IsMatch(s)) return new[] { s };
            var parts = new List<string>();
            int start = 0;
            foreach (Match m in rx.Matches(s))
            {
                if (m.Length == 0 && m.Index == 0) continue;
                parts.Add(s.Substring(start, m.Index - start));
                start = m.Index + m.Length;
            }
            parts.Add(s.Substring(start));
            int n = parts.Count;
            while (n > 0 && parts[n - 1].Length == 0) n--;
            return parts.Take(n).ToArray();
        }
        /// <summary>
        /// Replacement text follows .NET rules: a backslash is copied as is and a literal dollar is
        /// written $$, where Java escapes both with a backslash.
        /// </summary>
        public static string instancehelper_replaceAll(string s, string regex, string replacement) { return Regex.Replace(s, regex, replacement); }
        /// <summary>
        /// Encoding and decoding always use UTF-8, while Java's no-argument getBytes and new
        /// String(bytes) use the platform default charset.
        /// </summary>
        public static byte[] instancehelper_getBytes(string s) { return global::System.Text.Encoding.UTF8.GetBytes(s); }
        public static string newhelper(byte[] bytes) { return global::System.Text.Encoding.UTF8.GetString(bytes); }
        public static string valueOf(object o) { return o == null ? "null" : Convert(o); }
        public static string valueOf(double d) { return Double.toString(d); }
        public static string valueOf(int i) { return i.ToString(CultureInfo.InvariantCulture); }

        /// <summary>A value as Java's string concatenation writes it.</summary>
        internal static string Convert(object o)
        {
            switch (o)
            {
                case null: return "null";
                case bool b: return b ? "true" : "false";
                case double d: return Double.toString(d);
                // A float is widened to double first, so 0.1f prints as 0.10000000149011612, where
                // Java's Float.toString gives 0.1.
                case float f: return Double.toString(f);
                case global::System.IFormattable n: return n.ToString(null, CultureInfo.InvariantCulture);
                default: return o.ToString();
            }
        }
    }

    public abstract class AbstractStringBuilder : Object
    {
        protected readonly global::System.Text.StringBuilder sb;
        protected AbstractStringBuilder(int capacity) { sb = new global::System.Text.StringBuilder(capacity); }
        public override string toString() { return sb.ToString(); }
    }

    public sealed class StringBuilder : AbstractStringBuilder
    {
        public StringBuilder() : base(16) { }
        public StringBuilder append(object o) { sb.Append(String.Convert(o)); return this; }
        public StringBuilder append(string s) { sb.Append(s ?? "null"); return this; }
        public StringBuilder append(char c) { sb.Append(c); return this; }
        public StringBuilder append(int i) { sb.Append(String.Convert(i)); return this; }
        public StringBuilder append(long l) { sb.Append(String.Convert(l)); return this; }
        public StringBuilder append(double d) { sb.Append(Double.toString(d)); return this; }
        public StringBuilder append(bool b) { sb.Append(b ? "true" : "false"); return this; }
    }

    public sealed class StringBuffer : AbstractStringBuilder
    {
        public StringBuffer() : base(16) { }
        public StringBuffer(int capacity) : base(capacity) { }
        /// <summary>
        /// The lock is on the inner builder rather than the StringBuffer itself, so code that
        /// synchronizes on the StringBuffer does not exclude these appends as it would in Java.
        /// </summary>
        public StringBuffer append(object o) { lock (sb) sb.Append(String.Convert(o)); return this; }
        public StringBuffer append(string s) { lock (sb) sb.Append(s ?? "null"); return this; }
        public StringBuffer append(char c) { lock (sb) sb.Append(c); return this; }
        public StringBuffer append(int i) { lock (sb) sb.Append(String.Convert(i)); return this; }
        public StringBuffer append(long l) { lock (sb) sb.Append(String.Convert(l)); return this; }
        public StringBuffer append(double d) { lock (sb) sb.Append(Double.toString(d)); return this; }
    }

    public sealed class Integer : Object
    {
        private readonly int value;
        public Integer(int value) { this.value = value; }
        public static int parseInt(string s)
        {
            if (s == null || !Regex.IsMatch(s, "^[+-]?[0-9]+$") || !int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int i))
                throw new NumberFormatException("For input string: \"" + s + "\"");
            return i;
        }
        public static Integer valueOf(int i) { return new Integer(i); }
        public static string toString(int i) { return i.ToString(CultureInfo.InvariantCulture); }
        public static string toHexString(int i) { return i.ToString("x"); }
        public override string toString() { return toString(value); }
    }

    public static class Double
    {
        public static double parseDouble(string s)
        {
            string t = s == null ? null : String.instancehelper_trim(s);
            // Hexadecimal forms such as 0x1p3, which Java's parseDouble accepts, fail this pattern
            // and throw NumberFormatException here.
            if (t == null || !Regex.IsMatch(t, "^[+-]?(NaN|Infinity|([0-9]+\\.?[0-9]*|\\.[0-9]+)([eE][+-]?[0-9]+)?[fFdD]?)$"))
                throw s == null ? (Throwable)new NullPointerException() : new NumberFormatException("For input string: \"" + s + "\"");
            if (t.Contains("NaN")) return double.NaN;
            if (t.Contains("Infinity")) return t.StartsWith("-") ? double.NegativeInfinity : double.PositiveInfinity;
            return double.Parse(t.TrimEnd('f', 'F', 'd', 'D'), NumberStyles.Float, CultureInfo.InvariantCulture);
        }
        /// <summary>Java's form: always a decimal point, exponent form below 10^-3 and from 10^7.</summary>
        public static string toString(double d)
        {
            if (double.IsNaN(d)) return "NaN";
            if (double.IsInfinity(d)) return d > 0 ? "Infinity" : "-Infinity";
            double a = global::System.Math.Abs(d);
            if (a != 0 && (a < 1e-3 || a >= 1e7))
            {
                string e = d.ToString("R", CultureInfo.InvariantCulture).ToUpperInvariant();
                if (!e.Contains("E")) e = d.ToString("0.################E0", CultureInfo.InvariantCulture);
                string[] p = e.Split('E');
                string m = p[0].Contains(".") ? p[0] : p[0] + ".0";
                return m + "E" + int.Parse(p[1], CultureInfo.InvariantCulture);
            }
            string r = d.ToString("R", CultureInfo.InvariantCulture);
            return r.Contains(".") ? r : r + ".0";
        }
    }

    public static class Byte
    {
        public static sbyte parseByte(string s)
        {
            int i = Integer.parseInt(s);
            if (i < sbyte.MinValue || i > sbyte.MaxValue) throw new NumberFormatException("Value out of range. Value:\"" + s + "\" Radix:10");
            return (sbyte)i;
        }
    }

    public static class System
    {
        public static java.io.PrintStream @out = new java.io.PrintStream(global::System.Console.OpenStandardOutput());
        public static java.io.PrintStream err = new java.io.PrintStream(global::System.Console.OpenStandardError());
        /// <summary>
        /// Only these three keys exist until setProperty adds one. Java also supplies the
        /// platform's properties and those given with -D on the command line, so config.file is
        /// null here unless code sets it.
        /// </summary>
        private static readonly Dictionary<string, string> properties = new Dictionary<string, string>
        {
            { "line.separator", "\n" }, { "file.separator", "/" }, { "java.version", "1.6" },
        };
        public static string getProperty(string key) { lock (properties) return properties.TryGetValue(key, out string v) ? v : null; }
        public static string setProperty(string key, string value)
        {
            lock (properties) { string old = getProperty(key); properties[key] = value; return old; }
        }
        public static long currentTimeMillis() { return global::System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
    }

    public class Thread : Object, Runnable
    {
        private readonly Runnable target;
        private global::System.Threading.Thread thread;
        public Thread() { }
        public Thread(Runnable target) { this.target = target; }
        public virtual void run() { target?.run(); }
        public void start()
        {
            // The thread runs in the background, so the process can exit while it runs, whereas a
            // Java thread is non-daemon by default and keeps the JVM alive. Calling start twice
            // also starts a second thread instead of throwing IllegalThreadStateException.
            thread = new global::System.Threading.Thread(run) { IsBackground = true };
            thread.Start();
        }
        public static void sleep(long millis) { global::System.Threading.Thread.Sleep(global::System.TimeSpan.FromMilliseconds(millis)); }
    }

    public class Throwable : global::System.Exception
    {
        private readonly string message;
        public Throwable() : base(null) { }
        public Throwable(string message) : base(message) { this.message = message; }
        public Throwable(string message, global::System.Exception cause) : base(message, cause) { this.message = message; }
        public Throwable(global::System.Exception cause) : base(cause?.ToString(), cause) { message = cause == null ? null : instancehelper_toString(cause); }
        protected Throwable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { message = Message; }
        public virtual string getMessage() { return message; }
        public virtual string toString() { return GetType().FullName + (getMessage() != null ? ": " + getMessage() : ""); }
        public override string ToString() { return toString(); }
        public void printStackTrace() { instancehelper_printStackTrace(this); }
        public void printStackTrace(java.io.PrintStream s) { s.println(StackTraceText(this)); }

        public static string instancehelper_getMessage(global::System.Exception e) { return e is Throwable t ? t.getMessage() : e.Message; }
        public static string instancehelper_toString(global::System.Exception e) { return e is Throwable t ? t.toString() : e.GetType().FullName + ": " + e.Message; }
        public static void instancehelper_printStackTrace(global::System.Exception e) { System.err.println(StackTraceText(e)); }
        public static void instancehelper_printStackTrace(global::System.Exception e, java.io.PrintStream s) { s.println(StackTraceText(e)); }
        private static string StackTraceText(global::System.Exception e)
        {
            var text = new global::System.Text.StringBuilder(instancehelper_toString(e));
            foreach (string line in (e.StackTrace ?? "").Split('\n'))
                if (line.Trim().Length > 0) text.Append("\n\t").Append(line.Trim());
            if (e.InnerException != null) text.Append("\nCaused by: ").Append(StackTraceText(e.InnerException));
            return text.ToString();
        }
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, global::System.Exception cause) : base(message, cause) { }
        public Exception(global::System.Exception cause) : base(cause) { }
        protected Exception(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(global::System.Exception cause) : base(cause) { }
    }
    public class Error : Throwable
    {
        public Error() { }
        public Error(string message) : base(message) { }
    }
    public class LinkageError : Error { public LinkageError(string message) : base(message) { } }
    public class IncompatibleClassChangeError : LinkageError { public IncompatibleClassChangeError(string message) : base(message) { } }
    public class AbstractMethodError : IncompatibleClassChangeError { public AbstractMethodError(string message) : base(message) { } }
    public class NoClassDefFoundError : LinkageError { public NoClassDefFoundError(string message) : base(message) { } }
    public class ReflectiveOperationException : Exception { public ReflectiveOperationException(string message) : base(message) { } }
    public class ClassNotFoundException : ReflectiveOperationException { public ClassNotFoundException(string message) : base(message) { } }
    public class InstantiationException : ReflectiveOperationException { public InstantiationException(string message) : base(message) { } }
    public class InterruptedException : Exception { public InterruptedException(string message) : base(message) { } }
    public class UnsupportedOperationException : RuntimeException { public UnsupportedOperationException(string message) : base(message) { } }
    public class IllegalArgumentException : RuntimeException { public IllegalArgumentException(string message) : base(message) { } }
    public class NumberFormatException : IllegalArgumentException { public NumberFormatException(string message) : base(message) { } }
    public class NullPointerException : RuntimeException { public NullPointerException() { } public NullPointerException(string message) : base(message) { } }
    public class ClassCastException : RuntimeException { public ClassCastException(string message) : base(message) { } }
    public class ArithmeticException : RuntimeException { public ArithmeticException(string message) : base(message) { } }
    public class IndexOutOfBoundsException : RuntimeException { public IndexOutOfBoundsException(string message) : base(message) { } }
    public class ArrayIndexOutOfBoundsException : IndexOutOfBoundsException { public ArrayIndexOutOfBoundsException(string message) : base(message) { } }
    public class StringIndexOutOfBoundsException : IndexOutOfBoundsException { public StringIndexOutOfBoundsException(string message) : base(message) { } }
}
