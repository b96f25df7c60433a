// Stand-in for the host's MelveLin framework: plug-in attributes and bases, utilities, transport package, glass form.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace MelveLin.engine
{
    /// <summary>Marks an action plug-in (IActionPlugin), run by its class name.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class PluginAttribute : Attribute { }

    /// <summary>Marks a column plug-in of the document list (AbstractColumnPlugin).</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class ColumnPluginAttribute : Attribute { }

    public interface IActionPlugin
    {
        bool execute(GenericArmEngine engine, string parameter);
    }

    public interface IGenericArmDocument
    {
        string state { get; }
        string extState { get; }
    }

    public abstract class GenericArmEngine
    {
        public abstract DbConnection getDBConnection();
    }

    public abstract class AbstractColumnPlugin
    {
        public virtual void init() { }

        public virtual string formatLine(object val, IGenericArmDocument doc)
        {
            return val == null ? "" : val.ToString();
        }
    }

    /// <summary>
    /// Finds the plug-ins in the assemblies of the program folder that reference the host.
    /// While it builds plug-in forms only to read their metadata, pluginsLoadingInProgress is true.
    /// </summary>
    public class GenericPluginsManager
    {
        public static bool pluginsLoadingInProgress;

        protected List<Type> types = new List<Type>();

        protected GenericPluginsManager()
        {
            string host = typeof(GenericPluginsManager).Assembly.GetName().Name;
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            {
                if (!file.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) && !file.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                    continue;
                try
                {
                    System.Reflection.Assembly asm = System.Reflection.Assembly.LoadFrom(file);
                    if (Array.Exists(asm.GetReferencedAssemblies(), n => n.Name == host))
                        foreach (Type t in asm.GetTypes())
                            if (t.IsClass && !t.IsAbstract && t.IsPublic) types.Add(t);
                }
                catch (Exception) { }   // not a .NET assembly or not loadable here: not a plug-in
            }
        }

        /// <summary>Action plug-in by class name, null if there is none.</summary>
        public IActionPlugin getActionPlugin(string className)
        {
            Type t = types.Find(x => x.Name == className && typeof(IActionPlugin).IsAssignableFrom(x) && x.IsDefined(typeof(PluginAttribute), true));
            return t == null ? null : (IActionPlugin)Activator.CreateInstance(t);
        }

        public List<AbstractColumnPlugin> getColumnPlugins()
        {
            List<AbstractColumnPlugin> res = new List<AbstractColumnPlugin>();
            foreach (Type t in types)
                if (typeof(AbstractColumnPlugin).IsAssignableFrom(t) && t.IsDefined(typeof(ColumnPluginAttribute), true))
                {
                    AbstractColumnPlugin p = (AbstractColumnPlugin)Activator.CreateInstance(t);
                    p.init();
                    res.Add(p);
                }
            return res;
        }
    }
}

namespace MelveLin.util
{
    public class TextAndValueItem
    {
        public string text;
        public string value;

        public TextAndValueItem(string text, string value)
        {
            this.text = text;
            this.value = value;
        }

        public override string ToString() { return text; }
    }

    public static class TextUtils
    {
        public static string getGUIDNoDashes() { return Guid.NewGuid().ToString("N"); }

        public static string verboseFileSize(long bytes)
        {
            if (bytes < 1024) return bytes + " Б";
            if (bytes < 1024 * 1024) return (bytes / 1024.0).ToString("0.#") + " КБ";
            if (bytes < 1024L * 1024 * 1024) return (bytes / 1024.0 / 1024).ToString("0.#") + " МБ";
            return (bytes / 1024.0 / 1024 / 1024).ToString("0.##") + " ГБ";
        }
    }

    public static class CollectionUtils
    {
        /// <summary>The item with the largest non-null key, default(T) if none has a key.</summary>
        public static T max<T>(IEnumerable<T> items, Func<T, IComparable> key)
        {
            T best = default(T);
            IComparable bestKey = null;
            foreach (T item in items)
            {
                IComparable k = key(item);
                if (k != null && (bestKey == null || k.CompareTo(bestKey) > 0))
                {
                    best = item;
                    bestKey = k;
                }
            }
            return best;
        }
    }

    public static class XmlUtil
    {
        /// <summary>Loads XML bytes in the encoding their declaration names.</summary>
        public static XmlDocument loadFromBytes(byte[] bytes)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            using (XmlReader r = XmlReader.Create(new MemoryStream(bytes), new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                doc.Load(r);
            return doc;
        }
    }

    public static class CryptUtils
    {
        public static bool FixContainerPinPrompt { get; set; }

        public static X509Certificate2 getCertFromStore(string thumbprint, StoreName name, StoreLocation location)
        {
            X509Store store = new X509Store(name, location);
            try
            {
                store.Open(OpenFlags.ReadOnly);
                X509Certificate2Collection found = store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false);
                return found.Count > 0 ? found[0] : null;
            }
            catch (Exception) { return null; }
            finally { store.Close(); }
        }
    }

    public static class DBHelper
    {
        public static DbCommand createCommand(string sql, DbConnection conn)
        {
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            return cmd;
        }

        /// <summary>Adds parameter @name (the name comes without @).</summary>
        public static void addWithValue(DbCommand cmd, string name, object value)
        {
            DbParameter p = cmd.CreateParameter();
            p.ParameterName = "@" + name;
            p.Value = value ?? DBNull.Value;
            cmd.Parameters.Add(p);
        }
    }

    /// <summary>Log written to courier.log in the program folder.</summary>
    public static class ComitaLogger
    {
        public static TextWriter logfile = TextWriter.Synchronized(new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "courier.log"), true, Encoding.UTF8));

        public static void error(string text) { write("ERROR", text); }
        public static void warn(string text) { write("WARN", text); }
        public static void info(string text) { write("INFO", text); }

        private static void write(string level, string text)
        {
            logfile.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + level + " " + text);
            logfile.Flush();
        }
    }
}

namespace MelveLin.transport
{
    /// <summary>One file of a transport package.</summary>
    public class UniFormDocument
    {
        public string FileName;
        public byte[] DocContent;
    }

    /// <summary>Transport package: a zip attachment whose entries are its documents.</summary>
    public class UniFormatContainer
    {
        public string FileName;
        public List<UniFormDocument> Documents = new List<UniFormDocument>();

        public UniFormatContainer(string fileName, byte[] zip)
        {
            FileName = fileName;
            using (ZipArchive a = new ZipArchive(new MemoryStream(zip), ZipArchiveMode.Read))
                foreach (ZipArchiveEntry e in a.Entries)
                {
                    MemoryStream ms = new MemoryStream();
                    using (Stream s = e.Open()) s.CopyTo(ms);
                    Documents.Add(new UniFormDocument { FileName = e.FullName, DocContent = ms.ToArray() });
                }
        }

        public static byte[] pack(List<UniFormDocument> docs)
        {
            MemoryStream ms = new MemoryStream();
            using (ZipArchive a = new ZipArchive(ms, ZipArchiveMode.Create, true))
                foreach (UniFormDocument d in docs)
                    using (Stream s = a.CreateEntry(d.FileName).Open()) s.Write(d.DocContent, 0, d.DocContent.Length);
            return ms.ToArray();
        }
    }
}

namespace MelveLin.w7
{
    /// <summary>Form with a bottom panel drawn as glass on Windows 7; here the panel stays as it is.</summary>
    public class GlassedPanelsForm : Form
    {
        public Panel GlassBottomPanel { get; set; }
        public bool IsGlassEnabled { get; set; }
    }
}
