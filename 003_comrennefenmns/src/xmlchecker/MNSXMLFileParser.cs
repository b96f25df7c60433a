using com.rennefen.mns.formatchecker;
using java.io;

namespace com.rennefen.mns.xmlchecker
{
    /// <summary>
    /// Checks one XML file: reads its header to choose the file class and the XSD schema (by the
    /// header values and lifespan), then validates the file with that class, which also checks
    /// the reporting period and runs the tag scripts of the schema.
    /// </summary>
    public class MNSXMLFileParser : java.lang.Object
    {
        /// <summary>
        /// Information service requests are told by the file name, which starts like the name of
        /// their fixed schema (see IONFile5).
        /// </summary>
        public const string ION_FILE_PREFIX = "IU_ZAPR";
        public const string ION_SCHEMA_NAME = "IU_ZAPR_1_851_01_05_01_01.xsd";

        protected internal MNSFormatCache formatCache;

        public MNSXMLFileParser(MNSFormatCache formatCache)
        {
            this.formatCache = formatCache;
        }

        public virtual void parse(string filename, MNSXMLCheckerLoggerIntf logger, XSDSchemaCache xsdCache)
        {
            parse(filename, null, logger, xsdCache);
        }

        /// <summary>
        /// The file is read from content when it is given, else from filename; the bare file name
        /// is what ИдФайл is compared with. A header that cannot be read leaves no schema to check
        /// against, so the check ends with the reader's message.
        /// </summary>
        public virtual void parse(string filename, byte[] content, MNSXMLCheckerLoggerIntf logger, XSDSchemaCache xsdCache)
        {
            MNSXMLHeaderReader header = new MNSXMLHeaderReader(formatCache);
            if (!(content != null ? header.parseHeaders(content) : header.parseHeaders(new File(filename))))
            {
                string msg = header.getErrorMsg();
                logger.logFatalError(0, 0, msg != null ? msg : "Не обнаружен файл с данными!");
                return;
            }
            string shortName = new File(filename).getName();
            string version = header.getFormatVersionAttr();
            MNSXMLFile xmlFile;
            string schemaFileName = header.getDefaultSchemaFileName();
            if (shortName.ToUpper().StartsWith(ION_FILE_PREFIX, System.StringComparison.Ordinal))
            {
                xmlFile = content != null ? new IONFile5(content, shortName, formatCache) : new IONFile5(filename, shortName, formatCache);
                schemaFileName = ION_SCHEMA_NAME;
            }
            else if (version.StartsWith("4", System.StringComparison.Ordinal))
            {
                xmlFile = content != null ? new MNSXMLFile401(content, shortName, formatCache) : new MNSXMLFile401(filename, shortName, formatCache);
            }
            else if ("Файл".Equals(header.getRootElement()) && (version.Length == 0 || version.StartsWith("5", System.StringComparison.Ordinal)))
            {
                xmlFile = content != null ? new MNSXMLFile50(content, shortName, formatCache) : new MNSXMLFile50(filename, shortName, formatCache);
            }
            else
            {
                xmlFile = content != null ? new MNSXMLFile(content, formatCache) : new MNSXMLFile(filename, formatCache);
            }
            // The schema name must be set before parse, which fails on an empty one.
            xmlFile.setSchemaFileName(schemaFileName);
            xmlFile.setErrorLogger(logger);
            xmlFile.setXsdCache(xsdCache);
            xmlFile.parse();
        }
    }
}
