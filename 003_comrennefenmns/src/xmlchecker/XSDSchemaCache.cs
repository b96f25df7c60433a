using System.Runtime.CompilerServices;
using java.io;
using java.lang;
using java.util;
using javax.xml.parsers;
using javax.xml.validation;
using org.xml.sax;
using org.xml.sax.helpers;

namespace com.rennefen.mns.xmlchecker
{
    /// <summary>
    /// XSD schemas and tag scripts of the description folder, loaded once per schema file name.
    /// The scripts of NAME.xsd are in NAME.scripts.xml beside it:
    /// &lt;scripts&gt;&lt;tag key="Документ" lookUpMore="false"&gt;&lt;begin&gt;...&lt;/begin&gt;&lt;end&gt;...&lt;/end&gt;&lt;/tag&gt;&lt;/scripts&gt;,
    /// key being a bare tag name or a path such as "Файл/Документ/СвНП".
    /// </summary>
    public class XSDSchemaCache : java.lang.Object
    {
        protected internal string xDescFolder;
        protected internal Map schemas = new HashMap();
        /// <summary> Schema name to {tag scripts, important tags}; a null value means the schema has no scripts. </summary>
        protected internal Map scripts = new HashMap();

        public XSDSchemaCache(string xDescFolder)
        {
            this.xDescFolder = xDescFolder;
        }

        /// <summary>
        /// Returns null when the schema cannot be loaded; the reason goes to the error stream and
        /// the failure is not cached, so the next call tries again.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual Schema getSchema(string xsdFileName)
        {
            Schema schema = (Schema)schemas.get(xsdFileName);
            if (schema != null)
            {
                return schema;
            }
            try
            {
                // Loaded from the file, so xs:include and xs:import resolve against its folder.
                SchemaFactory factory = SchemaFactory.newInstance("http://www.w3.org/2001/XMLSchema");
                schema = factory.newSchema(new File(xDescFolder + "/" + xsdFileName));
                schemas.put(xsdFileName, schema);
                return schema;
            }
            catch (Exception e)
            {
                java.lang.System.err.println("Не удалось загрузить XSD-схему " + xsdFileName + ": " + e.getMessage());
                return null;
            }
        }

        /// <summary>
        /// A new checker for every call, because the checker keeps the state of one parse; null
        /// when the schema has no script file. A script file that cannot be read or compiled
        /// throws, so the parse reports it.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual MNSXMLScriptChecker getScriptChecker(string xsdFileName)
        {
            if (!scripts.containsKey(xsdFileName))
            {
                scripts.put(xsdFileName, loadScripts(xsdFileName));
            }
            object[] loaded = (object[])scripts.get(xsdFileName);
            if (loaded == null)
            {
                return null;
            }
            MNSXMLScriptChecker checker = new MNSXMLScriptChecker();
            checker.setTagScripts((Map)loaded[0]);
            checker.setImportantTags((Set)loaded[1]);
            return checker;
        }

        protected internal virtual object[] loadScripts(string xsdFileName)
        {
            int dot = xsdFileName.LastIndexOf('.');
            string name = dot < 0 ? xsdFileName : xsdFileName.Substring(0, dot);
            File file = new File(xDescFolder + "/" + name + ".scripts.xml");
            if (!file.exists())
            {
                return null;
            }
            ScriptFileHandler handler = new ScriptFileHandler(file.getName());
            SAXParserFactory factory = SAXParserFactory.newInstance();
            factory.setNamespaceAware(true);
            InputStream stream = new FileInputStream(file);
            try
            {
                factory.newSAXParser().parse(stream, handler);
            }
            finally
            {
                stream.close();
            }
            return new object[] { handler.tagScripts, handler.importantTags };
        }

        /// <summary>
        /// Reads the tag entries of a script file and compiles their begin and end scripts.
        /// </summary>
        protected internal class ScriptFileHandler : DefaultHandler
        {
            internal Map tagScripts = new HashMap();
            internal Set importantTags = new HashSet();
            internal string sourceName;
            internal string key;
            internal bool lookUpMore;
            internal string beginSource;
            internal string endSource;
            internal Locator locator;
            internal int scriptLine;
            internal StringBuilder valueBuilder = new StringBuilder();

            internal ScriptFileHandler(string sourceName)
            {
                this.sourceName = sourceName;
            }

            public override void setDocumentLocator(Locator loc)
            {
                this.locator = loc;
            }

            public override void startElement(string namespaceURI, string sName, string qName, Attributes attrs)
            {
                valueBuilder.setLength(0);
                scriptLine = locator == null ? 1 : locator.getLineNumber();
                if (sName.Equals("tag"))
                {
                    key = attrs.getValue("key");
                    lookUpMore = "true".Equals(attrs.getValue("lookUpMore"));
                    beginSource = null;
                    endSource = null;
                }
            }

            public override void characters(char[] buf, int offset, int len)
            {
                valueBuilder.append(buf, offset, len);
            }

            public override void endElement(string namespaceURI, string sName, string qName)
            {
                if (sName.Equals("begin"))
                {
                    beginSource = valueBuilder.toString();
                }
                else if (sName.Equals("end"))
                {
                    endSource = valueBuilder.toString();
                }
                else if (sName.Equals("tag"))
                {
                    if (key == null || key.Length == 0)
                    {
                        throw new SAXException("В файле скриптов " + sourceName + " у тэга нет атрибута key");
                    }
                    tagScripts.put(key, new MNSXMLTagScript(compile(beginSource), compile(endSource), lookUpMore));
                    // The parser looks scripts up only for the bare names in this set.
                    importantTags.add(key.Substring(key.LastIndexOf('/') + 1));
                }
                valueBuilder.setLength(0);
            }

            protected internal virtual org.mozilla.javascript.Script compile(string source)
            {
                if (source == null || source.Trim().Length == 0)
                {
                    return null;
                }
                org.mozilla.javascript.Context cx = org.mozilla.javascript.Context.enter();
                try
                {
                    return cx.compileString(source, sourceName + ":" + key, scriptLine, null);
                }
                finally
                {
                    org.mozilla.javascript.Context.exit();
                }
            }
        }
    }
}
