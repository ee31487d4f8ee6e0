// Stand-in for the Java class library's java.util, java.util.logging and java.text as IKVM
// exposes them: the collections, dates, tokenizer, logger and date formats this program calls.
using System.Collections.Generic;
using System.Globalization;

namespace java.util
{
    public interface Collection { int size(); bool add(object o); }
    public interface List : Collection { object get(int index); }
    public interface Map { object get(object key); object put(object key, object value); int size(); }

    public class ArrayList : java.lang.Object, List
    {
        private readonly System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();
        public int size() { return items.Count; }
        public bool add(object o) { items.Add(o); return true; }
        public object get(int index)
        {
            if (index < 0 || index >= items.Count) throw new java.lang.IndexOutOfBoundsException("Index: " + index + ", Size: " + items.Count);
            return items[index];
        }
    }

    public abstract class AbstractMap : java.lang.Object, Map
    {
        private readonly Dictionary<object, object> entries = new Dictionary<object, object>();
        /// <summary>
        /// A null key throws here, because Dictionary rejects null keys; Java's HashMap accepts
        /// one.
        /// </summary>
        public virtual object get(object key) { return entries.TryGetValue(key, out object v) ? v : null; }
        public virtual object put(object key, object value)
        {
            object old = get(key);
            entries[key] = value;
            return old;
        }
        public virtual int size() { return entries.Count; }
    }

    public class HashMap : AbstractMap { }

    public class Date : java.lang.Object
    {
        private long millis;
        public Date() : this(java.lang.System.currentTimeMillis()) { }
        public Date(long millis) { this.millis = millis; }
        public long getTime() { return millis; }
        public void setTime(long time) { millis = time; }
        internal System.DateTime Local { get { return System.DateTimeOffset.FromUnixTimeMilliseconds(millis).LocalDateTime; } }
        internal static long FromLocal(System.DateTime local) { return new System.DateTimeOffset(local, System.TimeZoneInfo.Local.GetUtcOffset(local)).ToUnixTimeMilliseconds(); }

        /// <summary>Java's form: "EEE MMM dd HH:mm:ss zzz yyyy".</summary>
        public override string toString()
        {
            System.DateTime t = Local;
            // This stub always uses the standard-time name, even during daylight time, and that
            // name can be long; Java's Date.toString prints the short abbreviation of the zone in
            // force.
            string zone = System.TimeZoneInfo.Local.Id == "Etc/UTC" || System.TimeZoneInfo.Local.Id == "UTC" ? "UTC" : System.TimeZoneInfo.Local.StandardName;
            return t.ToString("ddd MMM dd HH:mm:ss", CultureInfo.InvariantCulture) + " " + zone + " " + t.Year;
        }

        /// <summary>The deprecated Date.parse: a date text read in the local time zone.</summary>
        public static long parse(string s)
        {
            // This accepts whatever DateTime.TryParse reads under the invariant culture, not the
            // grammar of Java's Date.parse.
            if (!System.DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out System.DateTime t))
                throw new java.lang.IllegalArgumentException(s);
            return FromLocal(t);
        }
    }

    public class Calendar : java.lang.Object
    {
        private long millis = java.lang.System.currentTimeMillis();
        public static Calendar getInstance() { return new Calendar(); }
        public long getTimeInMillis() { return millis; }
        public Date getTime() { return new Date(millis); }
    }

    /// <summary>Splits on any of the delimiter characters, dropping empty tokens.</summary>
    public class StringTokenizer : java.lang.Object
    {
        private readonly string[] tokens;
        private int next;
        public StringTokenizer(string str, string delim) { tokens = str.Split(delim.ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries); }
        public int countTokens() { return tokens.Length - next; }
        public bool hasMoreTokens() { return next < tokens.Length; }
        public string nextToken()
        {
            if (next >= tokens.Length) throw new NoSuchElementException();
            return tokens[next++];
        }
    }

    public class NoSuchElementException : java.lang.RuntimeException { }
}

namespace java.util.logging
{
    public class Level : java.lang.Object
    {
        public static readonly Level SEVERE = new Level("SEVERE");
        private readonly string name;
        private Level(string name) { this.name = name; }
        public override string toString() { return name; }
    }

    /// <summary>Writes each record to standard error, as Java's default console handler does.</summary>
    public class Logger : java.lang.Object
    {
        private readonly string name;
        private Logger(string name) { this.name = name; }
        public static Logger getLogger(string name) { return new Logger(name); }
        public void log(Level level, string msg, System.Exception thrown)
        {
            var text = new java.lang.StringBuilder().append(new java.util.Date()).append(" ").append(name).append("\n")
                .append(level).append(": ").append(msg).toString();
            java.lang.System.err.println(text);
            if (thrown != null) java.lang.Throwable.instancehelper_printStackTrace(thrown);
        }
    }
}

namespace java.text
{
    public class ParseException : java.lang.Exception
    {
        public ParseException(string message) : base(message) { }
    }

    public abstract class DateFormat : java.lang.Object
    {
        public abstract string format(java.util.Date date);
        public abstract java.util.Date parse(string source);
    }

    /// <summary>The digit patterns this program uses (y, M, d, H, m, s and literals), which .NET
    /// writes the same way; a pattern without a year parses into 1970, as Java does.</summary>
    public class SimpleDateFormat : DateFormat
    {
        private readonly string pattern;
        public SimpleDateFormat(string pattern) { this.pattern = pattern; }
        public override string format(java.util.Date date) { return date.Local.ToString(pattern, CultureInfo.InvariantCulture); }
        public override java.util.Date parse(string source)
        {
            string p = pattern.Contains("y") ? pattern : "yyyy" + pattern;
            string s = pattern.Contains("y") ? source : "1970" + source;
            // A null source gives a ParseException here, where Java throws NullPointerException.
            // Text after the pattern also fails here, where Java's parse(String) ignores it.
            if (source == null || !System.DateTime.TryParseExact(s, p, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out System.DateTime t))
                throw new ParseException("Unparseable date: \"" + source + "\"");
            return new java.util.Date(java.util.Date.FromLocal(t));
        }
    }
}
