/*
 * Checks a multi-document tax XML file during SAX parsing. The root Файл element supplies the
 * format version, file id and declared document count. Each Документ element is counted; for 5.x
 * versions or NO_NALOG_ file names, its header is also built and period-checked. ОписПерСвед
 * headers are period-checked unless their KND is 1151085. When Файл ends, the counted documents
 * are compared with the declared count.
 */
using com.rennefen.mns.formatchecker;
using com.rennefen.mns.formatchecker.intf;
using org.xml.sax;

namespace com.rennefen.mns.xmlchecker
{
    public class MNSXMLFile401 : MNSXMLFile
    {
        /// <summary>
        /// Holds the declared КолДок value, which is 1 until the Файл element is read.
        /// </summary>
        public int docNum;
        /// <summary>
        /// Incremented for every Документ element, whether or not its header is checked.
        /// </summary>
        public int realDocNum;
        public string shortName;

        public MNSXMLFile401(string filename, string shortName, MNSFormatCache mnsFormatCache) : base(filename, mnsFormatCache)
        {
            this.docNum = 1;
            this.realDocNum = 0;
            this.shortName = "";
            this.mnsFormatCache = mnsFormatCache;
            this.shortName = shortName;
            this.importantRequisites.add("Файл");
            this.importantRequisites.add("Документ");
            this.importantRequisites.add("ОписПерСвед");
        }

        public MNSXMLFile401(byte[] content, string shortName, MNSFormatCache mnsFormatCache) : base(content, mnsFormatCache)
        {
            this.docNum = 1;
            this.realDocNum = 0;
            this.shortName = "";
            this.mnsFormatCache = mnsFormatCache;
            this.shortName = shortName;
            this.importantRequisites.add("Файл");
            this.importantRequisites.add("Документ");
            this.importantRequisites.add("ОписПерСвед");
        }

        /// <summary>
        /// Looks the version up by the current schema file name. A missing schema is logged as
        /// fatal and leaves version unchanged.
        /// </summary>
        protected internal virtual bool guessFormatVersion()
        {
            IMNSDocSchema schema = this.mnsFormatCache.getSchemaByXSD(this.schemaFileName);
            if (schema == null)
            {
                this.errorLogger.logFatalError(0, 0, "Не удалось найти в lifespan.xml версию и сроки действия формата по имени схемы " + this.schemaFileName);
                return false;
            }
            else
            {
                this.version = schema.getVersion();
                return true;
            }
        }

        protected internal override void processStartElement(string sName, Attributes attrs)
        {
            if (sName.Equals("Файл"))
            {
                string fileId = MNSXMLFile.getAttrValueSafe(attrs, "ИдФайл");
                this.version = MNSXMLFile.getAttrValueSafe(attrs, "ВерсФорм");
                // A 5.x or empty ВерсФорм is replaced by the version registered for the schema,
                // when that schema is found.
                if (this.version.StartsWith("5", System.StringComparison.Ordinal) || this.version.Length == 0)
                {
                    this.guessFormatVersion();
                }

                if (!string.Equals(this.shortName, fileId + ".xml", System.StringComparison.OrdinalIgnoreCase))
                {
                    this.errorLogger.logError(0, 0, "Значение ИдФайл [" + fileId + "] должно совпадать с именем файла без расширения!");
                }

                this.docNum = MNSXMLFile.getAttrIntValueSafe(attrs, "КолДок", 1);
            }
            else
            {
                MNSXML40DocHeader docHeader;
                if (sName.Equals("Документ"))
                {
                    ++this.realDocNum;
                    // Documents of older versions are only counted, unless the file name starts
                    // with NO_NALOG_ in any letter case.
                    if (!this.version.StartsWith("5", System.StringComparison.Ordinal) && !this.shortName.ToUpper().StartsWith("NO_NALOG_", System.StringComparison.Ordinal))
                    {
                        return;
                    }

                    docHeader = new MNSXML40DocHeader(MNSXMLFile.getAttrValueSafe(attrs, "ИдДок"));
                    // Reachable only for NO_NALOG_ files without a version, since the check above
                    // lets an empty version through only by the file name.
                    if (this.version.Length == 0)
                    {
                        this.guessFormatVersion();
                    }

                    docHeader.setDocParams(attrs);
                    this.checkDocPeriod(docHeader);
                }
                else if (sName.Equals("ОписПерСвед"))
                {
                    docHeader = new MNSXML40DocHeader(MNSXMLFile.getAttrValueSafe(attrs, "ИдДок"));
                    docHeader.setDocParams(attrs);
                    // ОписПерСвед headers with KND 1151085 are parsed, but their period is not
                    // checked.
                    if (!docHeader.getKND().Equals("1151085"))
                    {
                        this.checkDocPeriod(docHeader);
                    }
                }
            }
        }

        protected internal override void processEndElement(string parent, string sName, string value)
        {
            // For example, КолДок=3 with two Документ elements logs a mismatch of 3 against 2.
            if (sName.Equals("Файл") && this.realDocNum != this.docNum)
            {
                this.errorLogger.logError(0, 0, "Декларированное количество документов КолДок=" + this.docNum + " не совпадает с реальным (" + this.realDocNum + ")");
            }
        }
    }
}
