// Stand-in for java.lang (Object, Class, Throwable and the exceptions, String helpers, StringBuilder, Integer, System) over .NET.
namespace java.lang
{
    public class Object
    {
    }

    /// <summary>A class literal: wraps the .NET type, one object per type (usable as a lock).</summary>
    public sealed class Class
    {
        static readonly global::System.Collections.Generic.Dictionary<global::System.Type, Class> all = new global::System.Collections.Generic.Dictionary<global::System.Type, Class>();
        internal readonly global::System.Type type;
        Class(global::System.Type type) { this.type = type; }

        internal static Class of(global::System.Type type)
        {
            lock (all)
            {
                if (!all.TryGetValue(type, out Class c)) all[type] = c = new Class(type);
                return c;
            }
        }

        public static implicit operator Class(global::System.Type type) => of(type);
    }

    public class Throwable : global::System.Exception
    {
        readonly string message;
        /// <summary>The .NET exception this one was mapped from; its frames are the trace.</summary>
        internal global::System.Exception origin;

        public Throwable(string message) : base(message) { this.message = message; }
        public Throwable(string message, global::System.Exception cause) : base(message, cause) { this.message = message; }

        public virtual string getMessage() => message;
        public virtual string getLocalizedMessage() => getMessage();

        public virtual StackTraceElement[] getStackTrace()
        {
            var st = new global::System.Diagnostics.StackTrace(origin ?? this, true);
            // If the exception was never thrown, these frames are those of the caller of
            // getStackTrace at the time of the call, whereas Java fills in the trace when the
            // throwable is constructed.
            if (st.FrameCount == 0) st = new global::System.Diagnostics.StackTrace(1, true);
            var list = new global::System.Collections.Generic.List<StackTraceElement>();
            foreach (var f in st.GetFrames() ?? new global::System.Diagnostics.StackFrame[0])
            {
                var m = f.GetMethod();
                list.Add(new StackTraceElement(m?.DeclaringType?.FullName ?? "?", m?.Name ?? "?", f.GetFileName(), f.GetFileLineNumber()));
            }
            return list.ToArray();
        }

        /// <summary>
        /// Unlike Java, which follows the trace with a "Caused by:" section for each cause, this
        /// prints only this throwable's own frames.
        /// </summary>
        public virtual void printStackTrace()
        {
            string m = getLocalizedMessage();
            var sb = new global::System.Text.StringBuilder(GetType().FullName + (m != null ? ": " + m : ""));
            foreach (var e in getStackTrace()) sb.Append("\n\tat ").Append(e.toString());
            global::System.Console.Error.WriteLine(sb.ToString());
        }

        static Throwable java(global::System.Exception e)
        {
            if (e == null) throw new NullPointerException(null);
            return e as Throwable;
        }
        public static string instancehelper_getMessage(global::System.Exception e) => java(e)?.getMessage() ?? e.Message;
        public static string instancehelper_getLocalizedMessage(global::System.Exception e) => java(e)?.getLocalizedMessage() ?? e.Message;
        public static void instancehelper_printStackTrace(global::System.Exception e)
        {
            if (java(e) != null) ((Throwable)e).printStackTrace(); else global::System.Console.Error.WriteLine(e.ToString());
        }
    }

    public class Exception : Throwable
    {
        public Exception(string message) : base(message) { }
        public Exception(string message, global::System.Exception cause) : base(message, cause) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message) { }
    }

    public class IllegalArgumentException : RuntimeException { public IllegalArgumentException(string message) : base(message) { } }
    public class NumberFormatException : IllegalArgumentException { public NumberFormatException(string message) : base(message) { } }
    public class IllegalStateException : RuntimeException { public IllegalStateException(string message) : base(message) { } }
    public class NullPointerException : RuntimeException { public NullPointerException(string message) : base(message) { } }
    public class ClassCastException : RuntimeException { public ClassCastException(string message) : base(message) { } }
    public class ArithmeticException : RuntimeException { public ArithmeticException(string message) : base(message) { } }
    public class IndexOutOfBoundsException : RuntimeException { public IndexOutOfBoundsException(string message) : base(message) { } }
    public class ArrayIndexOutOfBoundsException : IndexOutOfBoundsException { public ArrayIndexOutOfBoundsException(string message) : base(message) { } }
    public class StringIndexOutOfBoundsException : IndexOutOfBoundsException { public StringIndexOutOfBoundsException(string message) : base(message) { } }

    public sealed class StackTraceElement
    {
        readonly string cls, method, file;
        readonly int line;
        internal StackTraceElement(string cls, string method, string file, int line) { this.cls = cls; this.method = method; this.file = file; this.line = line; }

        public string toString() => cls + "." + method + "(" + (file == null ? "Unknown Source" : global::System.IO.Path.GetFileName(file) + (line > 0 ? ":" + line : "")) + ")";
    }

    /// <summary>The java.lang.String instance methods as statics over System.String (ordinal, null receiver is a NullPointerException).</summary>
    public static class String
    {
        static string nn(string s) => s ?? throw new NullPointerException(null);

        public static bool instancehelper_equals(string s, object o) => nn(s).Equals(o as string);
        public static bool instancehelper_equalsIgnoreCase(string s, string o) => o != null && nn(s).Length == o.Length && string.Compare(s, o, global::System.StringComparison.OrdinalIgnoreCase) == 0;
        public static int instancehelper_length(string s) => nn(s).Length;
        public static bool instancehelper_isEmpty(string s) => nn(s).Length == 0;
        public static bool instancehelper_startsWith(string s, string prefix) => nn(s).StartsWith(nn(prefix), global::System.StringComparison.Ordinal);
        public static bool instancehelper_endsWith(string s, string suffix) => nn(s).EndsWith(nn(suffix), global::System.StringComparison.Ordinal);

        public static char instancehelper_charAt(string s, int index)
        {
            if (index < 0 || index >= nn(s).Length) throw new StringIndexOutOfBoundsException("String index out of range: " + index);
            return s[index];
        }

        /// <summary>Strips the characters up to U+0020 from both ends, as Java does.</summary>
        public static string instancehelper_trim(string s)
        {
            int b = 0, e = nn(s).Length;
            while (b < e && s[b] <= ' ') b++;
            while (e > b && s[e - 1] <= ' ') e--;
            return s.Substring(b, e - b);
        }
    }

    public sealed class StringBuilder
    {
        readonly global::System.Text.StringBuilder sb;
        public StringBuilder() { sb = new global::System.Text.StringBuilder(); }
        public StringBuilder(int capacity) { sb = new global::System.Text.StringBuilder(capacity); }

        public StringBuilder append(string s) { sb.Append(s ?? "null"); return this; }
        /// <summary>
        /// A bad offset or length raises .NET's ArgumentOutOfRangeException here, where Java throws
        /// IndexOutOfBoundsException.
        /// </summary>
        public StringBuilder append(char[] chars, int offset, int len) { sb.Append(chars, offset, len); return this; }
        /// <summary>
        /// A negative length raises .NET's ArgumentOutOfRangeException, where Java throws
        /// IndexOutOfBoundsException; a larger length pads with '\0' in both.
        /// </summary>
        public void setLength(int length) => sb.Length = length;
        public string toString() => sb.ToString();
    }

    public sealed class Integer
    {
        readonly int value;
        public Integer(string s) { value = parseInt(s); }
        public int intValue() => value;

        /// <summary>Decimal with an optional sign, within the int range; anything else is a NumberFormatException.</summary>
        public static int parseInt(string s)
        {
            if (s == null) throw new NumberFormatException("null");
            int i = s.Length > 0 && (s[0] == '-' || s[0] == '+') ? 1 : 0;
            long v = 0;
            if (i == s.Length) throw new NumberFormatException("For input string: \"" + s + "\"");
            for (; i < s.Length; i++)
            {
                // Only the ASCII digits 0 to 9 are accepted, whereas Java's parseInt also takes
                // other Unicode decimal digits through Character.digit.
                if (s[i] < '0' || s[i] > '9' || (v = v * 10 + (s[i] - '0')) > 2147483648L) throw new NumberFormatException("For input string: \"" + s + "\"");
            }
            if (s[0] == '-') v = -v;
            if (v > int.MaxValue) throw new NumberFormatException("For input string: \"" + s + "\"");
            return (int)v;
        }
    }

    public static class System
    {
        public static readonly java.io.PrintStream @out = new java.io.PrintStream(false);
        public static readonly java.io.PrintStream err = new java.io.PrintStream(true);

        public static long currentTimeMillis() => global::System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }
}
