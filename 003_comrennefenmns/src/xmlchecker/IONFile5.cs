/*
 * Checks an ION-type file as a 5.x format. It reads the version, info type and file id from the
 * root Файл element, checks the id against the file name and selects the ION schema. The document
 * counting and period checks inherited from MNSXMLFile401 are replaced here with no-ops.
 */
using com.rennefen.mns.formatchecker;
using org.xml.sax;

namespace com.rennefen.mns.xmlchecker
{
    public class IONFile5 : MNSXMLFile50
    {
        /// <summary>
        /// Holds the ТипИнф attribute of the Файл element and stays empty until that element is
        /// read.
        /// </summary>
        public string typeInfo;

        public IONFile5(string filename, string shortName, MNSFormatCache mnsFormatCache) : base(filename, shortName, mnsFormatCache)
        {
            this.typeInfo = "";
        }

        public IONFile5(byte[] content, string shortName, MNSFormatCache mnsFormatCache) : base(content, shortName, mnsFormatCache)
        {
            this.typeInfo = "";
        }

        /// <summary>
        /// Reports the fixed version 5.01 instead of looking the schema up in the format cache.
        /// </summary>
        protected internal override bool guessFormatVersion()
        {
            this.version = "5.01";
            return true;
        }

        protected internal override void processStartElement(string sName, Attributes attrs)
        {
            if (sName.Equals("Файл"))
            {
                string fileId = MNSXMLFile.getAttrValueSafe(attrs, "ИдФайл");
                this.version = MNSXMLFile.getAttrValueSafe(attrs, "ВерсФорм");
                this.typeInfo = MNSXMLFile.getAttrValueSafe(attrs, "ТипИнф");
                // The comparison ignores case, so shortName "ABC.XML" matches ИдФайл "abc". A
                // mismatch is logged at position 0,0, and the schema name is still set afterwards.
                if (!string.Equals(this.shortName, fileId + ".xml", System.StringComparison.OrdinalIgnoreCase))
                {
                    this.errorLogger.logError(0, 0, "Значение ИдФайл [" + fileId + "] должно совпадать с именем файла без расширения!");
                }

                this.schemaFileName = MNSXMLFileParser.ION_SCHEMA_NAME;
            }
        }

        protected internal override void processEndElement(string parent, string sName, string value)
        {
        }

        public override bool checkDocPeriod(MNSXML40DocHeader dh)
        {
            return true;
        }
    }
}
