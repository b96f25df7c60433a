// Stand-in for java.io (File, byte streams, readers, PrintStream, IOException) over System.IO.
using System.Text;

namespace java.io
{
    public class IOException : java.lang.Exception
    {
        public IOException(string message) : base(message) { }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }

    public class File
    {
        internal readonly string path;
        public File(string path) { this.path = path ?? throw new java.lang.NullPointerException(null); }

        /// <summary>The last segment of the path, either separator counting.</summary>
        public virtual string getName() => path.Substring(path.LastIndexOfAny(new[] { '/', '\\' }) + 1);
        /// <summary>
        /// Backslashes become separators on any system here, unlike Java on Unix, where a backslash
        /// is an ordinary file-name character.
        /// </summary>
        public virtual bool exists() => System.IO.File.Exists(local) || System.IO.Directory.Exists(local);
        public virtual long length() => System.IO.File.Exists(local) ? new System.IO.FileInfo(local).Length : 0;

        /// <summary>The path with Windows separators turned into the ones of this system.</summary>
        internal string local => System.IO.Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
    }

    public abstract class InputStream
    {
        internal System.IO.Stream stream;

        public virtual int available()
        {
            try { return stream.CanSeek ? (int)System.Math.Min(int.MaxValue, stream.Length - stream.Position) : 0; }
            catch (System.IO.IOException e) { throw new IOException(e.Message); }
        }

        /// <summary>The count of bytes read, -1 at the end of the stream.</summary>
        public virtual int read(byte[] b, int off, int len)
        {
            try
            {
                // A null b, or an off or len out of range, gives a .NET argument exception rather
                // than Java's NullPointerException or IndexOutOfBoundsException.
                int n = stream.Read(b, off, len);
                return n == 0 && len > 0 ? -1 : n;
            }
            catch (System.ObjectDisposedException) { throw new IOException("Stream Closed"); }
            catch (System.IO.IOException e) { throw new IOException(e.Message); }
        }

        public virtual void close() => stream.Dispose();
    }

    public class FileInputStream : InputStream
    {
        public FileInputStream(string name) : this(new File(name)) { }

        public FileInputStream(File file)
        {
            try { stream = new System.IO.FileStream(file.local, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read); }
            catch (System.Exception e) when (e is System.IO.IOException || e is System.UnauthorizedAccessException || e is System.ArgumentException || e is System.NotSupportedException)
            {
                throw new FileNotFoundException(file.path + " (" + e.Message + ")");
            }
        }
    }

    public class ByteArrayInputStream : InputStream
    {
        public ByteArrayInputStream(byte[] buf) { stream = new System.IO.MemoryStream(buf, false); }
    }

    public abstract class Reader
    {
        internal System.IO.TextReader reader;
    }

    public class InputStreamReader : Reader
    {
        /// <summary>Decodes with the default charset of the Java the code was written for (Russian Windows: windows-1251).</summary>
        public InputStreamReader(InputStream @in) { reader = new System.IO.StreamReader(@in.stream, Encoding.GetEncoding(1251), false); }
    }

    public class BufferedReader : Reader
    {
        public BufferedReader(Reader @in) { reader = @in.reader; }

        /// <summary>The next line without its terminator (\n, \r\n or \r); null at the end.</summary>
        public virtual string readLine()
        {
            try { return reader.ReadLine(); }
            catch (System.ObjectDisposedException) { throw new IOException("Stream closed"); }
            catch (System.IO.IOException e) { throw new IOException(e.Message); }
        }

        public virtual void close() => reader.Dispose();
    }

    public class PrintStream
    {
        readonly bool err;
        internal PrintStream(bool err) { this.err = err; }

        public virtual void println(string s) => (err ? System.Console.Error : System.Console.Out).WriteLine(s ?? "null");
    }
}
