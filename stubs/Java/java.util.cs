// Stand-in for java.util (raw collections, Properties, Date, Calendar) and java.text (SimpleDateFormat, ParseException) over .NET.
using System;
using System.Collections.Generic;

namespace java.util
{
    public interface Iterator
    {
        bool hasNext();
        object next();
    }

    public interface Collection
    {
        int size();
        bool isEmpty();
        bool add(object o);
        bool addAll(Collection c);
        bool contains(object o);
        Iterator iterator();
    }

    public interface List : Collection
    {
        object get(int index);
        object remove(int index);
    }

    public interface Set : Collection
    {
    }

    public interface Map
    {
        object get(object key);
        object put(object key, object value);
        bool containsKey(object key);
        Set keySet();
    }

    /// <summary>Walks a .NET sequence; next past the end is a NoSuchElementException.</summary>
    sealed class Iter : Iterator
    {
        readonly IEnumerator<object> e;
        bool ahead, more;
        internal Iter(IEnumerable<object> items) { e = items.GetEnumerator(); }

        public bool hasNext()
        {
            // Changing an ArrayList or HashSet during a walk makes MoveNext throw
            // InvalidOperationException, not Java's ConcurrentModificationException.
            if (!ahead) { more = e.MoveNext(); ahead = true; }
            return more;
        }

        public object next()
        {
            if (!hasNext()) throw new NoSuchElementException();
            ahead = false;
            return e.Current;
        }
    }

    public class NoSuchElementException : java.lang.RuntimeException
    {
        public NoSuchElementException() : base(null) { }
    }

    public abstract class AbstractCollection : java.lang.Object, Collection
    {
        internal abstract ICollection<object> items { get; }
        public virtual int size() => items.Count;
        public virtual bool isEmpty() => items.Count == 0;
        public abstract bool add(object o);
        public virtual bool contains(object o) => items.Contains(o);
        public virtual Iterator iterator() => new Iter(items);

        public virtual bool addAll(Collection c)
        {
            bool changed = false;
            for (Iterator i = c.iterator(); i.hasNext();) changed |= add(i.next());
            return changed;
        }
    }

    public class ArrayList : AbstractCollection, List
    {
        readonly List<object> list;
        public ArrayList() { list = new List<object>(); }
        /// <summary>
        /// A negative capacity is treated as zero, where Java's ArrayList throws
        /// IllegalArgumentException.
        /// </summary>
        public ArrayList(int capacity) { list = new List<object>(Math.Max(0, capacity)); }
        internal override ICollection<object> items => list;

        public override bool add(object o) { list.Add(o); return true; }
        public virtual object get(int index) { check(index); return list[index]; }

        public virtual object remove(int index)
        {
            check(index);
            object o = list[index];
            list.RemoveAt(index);
            return o;
        }

        void check(int index)
        {
            if (index < 0 || index >= list.Count) throw new java.lang.IndexOutOfBoundsException("Index: " + index + ", Size: " + list.Count);
        }
    }

    public class HashSet : AbstractCollection, Set
    {
        readonly HashSet<object> set = new HashSet<object>();
        internal override ICollection<object> items => set;
        public override bool add(object o) => set.Add(o);
    }

    /// <summary>Keys compare by Equals; null keys and values are allowed; get of a missing key is null.</summary>
    public class HashMap : java.lang.Object, Map
    {
        static readonly object nullKey = new object();
        readonly Dictionary<object, object> map = new Dictionary<object, object>();

        public virtual object get(object key) => map.TryGetValue(key ?? nullKey, out object v) ? v : null;
        public virtual bool containsKey(object key) => map.ContainsKey(key ?? nullKey);

        public virtual int size() => map.Count;
        /// <summary>
        /// The keys are copied, so unlike Java's keySet view, the set does not follow later changes
        /// to the map, nor does the map follow changes to the set.
        /// </summary>
        public virtual Set keySet() { HashSet s = new HashSet(); foreach (object k in map.Keys) s.add(k == nullKey ? null : k); return s; }

        public virtual object put(object key, object value)
        {
            map.TryGetValue(key ?? nullKey, out object old);
            map[key ?? nullKey] = value;
            return old;
        }
    }

    /// <summary>Reads the .properties format (ISO-8859-1, \uXXXX escapes, continuation lines); getProperty of a missing key is null.</summary>
    public class Properties : HashMap
    {
        public virtual string getProperty(string key) => get(key) as string;

        public virtual void load(java.io.InputStream @in)
        {
            var ms = new System.IO.MemoryStream();
            byte[] buf = new byte[8192];
            for (int n; (n = @in.read(buf, 0, buf.Length)) > 0;) ms.Write(buf, 0, n);
            string text = System.Text.Encoding.GetEncoding(28591).GetString(ms.ToArray());
            string[] lines = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].TrimStart(' ', '\t', '\f');
                if (line.Length == 0 || line[0] == '#' || line[0] == '!') continue;
                while (trailingSlashes(line) % 2 == 1 && i + 1 < lines.Length) line = line.Substring(0, line.Length - 1) + lines[++i].TrimStart(' ', '\t', '\f');
                if (trailingSlashes(line) % 2 == 1) line = line.Substring(0, line.Length - 1);
                int k = 0;
                while (k < line.Length && "=: \t\f".IndexOf(line[k]) < 0) k += line[k] == '\\' ? 2 : 1;
                int v = Math.Min(k, line.Length);
                while (v < line.Length && " \t\f".IndexOf(line[v]) >= 0) v++;
                if (v < line.Length && (line[v] == '=' || line[v] == ':')) v++;
                while (v < line.Length && " \t\f".IndexOf(line[v]) >= 0) v++;
                put(unescape(line.Substring(0, Math.Min(k, line.Length))), unescape(line.Substring(v)));
            }
        }

        static int trailingSlashes(string s)
        {
            int n = 0;
            while (n < s.Length && s[s.Length - 1 - n] == '\\') n++;
            return n;
        }

        static string unescape(string s)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c != '\\' || i + 1 == s.Length) { sb.Append(c); continue; }
                c = s[++i];
                if (c == 'u')
                {
                    if (i + 4 >= s.Length || !int.TryParse(s.Substring(i + 1, 4), System.Globalization.NumberStyles.AllowHexSpecifier, null, out int u))
                        throw new java.lang.IllegalArgumentException("Malformed \\uxxxx encoding.");
                    sb.Append((char)u);
                    i += 4;
                }
                else sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c == 'f' ? '\f' : c);
            }
            return sb.ToString();
        }
    }

    /// <summary>A moment in milliseconds since 1970 UTC; shown in the local zone.</summary>
    public class Date : java.lang.Object
    {
        /// <summary>
        /// Equals is not overridden, so two Dates with the same ms are unequal here, whereas Java's
        /// Date.equals compares the times.
        /// </summary>
        internal readonly long ms;
        public Date() : this(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()) { }
        internal Date(long ms) { this.ms = ms; }
        internal Date(DateTime local) : this(new DateTimeOffset(local).ToUnixTimeMilliseconds()) { }

        public virtual bool after(Date when) => ms > when.ms;
        public virtual bool before(Date when) => ms < when.ms;
        internal DateTime local => DateTimeOffset.FromUnixTimeMilliseconds(ms).LocalDateTime;
    }

    public abstract class Calendar : java.lang.Object
    {
        public const int YEAR = 1, MONTH = 2, DAY_OF_MONTH = 5;
        internal DateTime time;

        /// <summary>Adds to YEAR, MONTH or DAY_OF_MONTH; a day past the end of the new month is clamped, as Java does.</summary>
        public virtual void add(int field, int amount)
        {
            try
            {
                time = field == YEAR ? time.AddYears(amount) : field == MONTH ? time.AddMonths(amount)
                    : field == DAY_OF_MONTH ? time.AddDays(amount) : throw new java.lang.IllegalArgumentException("field " + field);
            }
            catch (ArgumentOutOfRangeException e) { throw new java.lang.IllegalArgumentException(e.Message); }
        }

        /// <summary>YEAR, MONTH (from 0) or DAY_OF_MONTH.</summary>
        public virtual int get(int field) => field == YEAR ? time.Year : field == MONTH ? time.Month - 1
            : field == DAY_OF_MONTH ? time.Day : throw new java.lang.IllegalArgumentException("field " + field);

        public virtual Date getTime() => new Date(time);
    }

    public class GregorianCalendar : Calendar
    {
        public GregorianCalendar() { time = DateTime.Now; }

        /// <summary>Midnight of the day; month from 0; out-of-range month and day roll over (lenient).</summary>
        public GregorianCalendar(int year, int month, int dayOfMonth)
        {
            time = at(year, month, dayOfMonth);
        }

        internal static DateTime at(int year, int month, int dayOfMonth)
        {
            try
            {
                year += Math.DivRem(month, 12, out month);
                if (month < 0) { month += 12; year--; }
                // DateTime spans only years 1 to 9999 and has no Julian period, so other years
                // throw IllegalArgumentException here, whereas Java's lenient GregorianCalendar
                // accepts them and uses Julian rules before 1582.
                return new DateTime(year, month + 1, 1).AddDays(dayOfMonth - 1);
            }
            catch (ArgumentOutOfRangeException) { throw new java.lang.IllegalArgumentException("Date out of range: " + year + "-" + (month + 1) + "-" + dayOfMonth); }
        }
    }
}

namespace java.text
{
    public class ParseException : java.lang.Exception
    {
        /// <summary>
        /// The error offset is ignored and there is no getErrorOffset, unlike Java's
        /// ParseException.
        /// </summary>
        public ParseException(string message, int errorOffset) : base(message) { }
    }

    /// <summary>Date patterns of the letters d, M, y and literal text; parsing is lenient as in Java.</summary>
    public class SimpleDateFormat : java.lang.Object
    {
        readonly string pattern;
        public SimpleDateFormat(string pattern) { this.pattern = pattern; }

        /// <summary>
        /// Other letters are copied as literal text, where Java rejects unknown pattern letters and
        /// quotes literal text with apostrophes.
        /// </summary>
        const string Letters = "dMy";

        public virtual string format(java.util.Date date)
        {
            if (date == null) throw new java.lang.NullPointerException(null);
            DateTime t = date.local;
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < pattern.Length;)
            {
                char c = pattern[i];
                int n = run(i);
                if (Letters.IndexOf(c) < 0) { sb.Append(pattern, i, n); i += n; continue; }
                int v = c == 'd' ? t.Day : c == 'M' ? t.Month : t.Year;
                // Every field is a zero-padded number: MMM gives digits rather than Java's month
                // name, and yy gives the whole year rather than Java's last two digits.
                sb.Append(v.ToString().PadLeft(n, '0'));
                i += n;
            }
            return sb.ToString();
        }

        public virtual java.util.Date parse(string source)
        {
            if (source == null) throw new java.lang.NullPointerException(null);
            int d = 1, M = 1, y = 1970, pos = 0;
            for (int i = 0; i < pattern.Length;)
            {
                char c = pattern[i];
                int n = run(i);
                if (Letters.IndexOf(c) < 0)
                {
                    if (string.CompareOrdinal(source, pos, pattern, i, n) != 0 || pos + n > source.Length) throw fail(source, pos);
                    pos += n; i += n;
                    continue;
                }
                // A number field takes all the digits there are.
                int start = pos;
                while (pos < source.Length && source[pos] >= '0' && source[pos] <= '9') pos++;
                // Java instead reads abutting numeric fields, such as yyyyMMdd, by pattern width,
                // and such patterns fail here; a two-digit yy year is kept as is rather than put
                // in Java's century window.
                if (pos == start || pos - start > 9) throw fail(source, start);
                int v = int.Parse(source.Substring(start, pos - start));
                if (c == 'd') d = v; else if (c == 'M') M = v; else y = v;
                i += n;
            }
            try { return new java.util.Date(java.util.GregorianCalendar.at(y, M - 1, d)); }
            catch (Exception e) when (e is java.lang.IllegalArgumentException || e is ArgumentException) { throw fail(source, 0); }
        }

        int run(int i)
        {
            int n = 1;
            while (i + n < pattern.Length && pattern[i + n] == pattern[i]) n++;
            return n;
        }

        static ParseException fail(string source, int pos) => new ParseException("Unparseable date: \"" + source + "\"", pos);
    }
}
