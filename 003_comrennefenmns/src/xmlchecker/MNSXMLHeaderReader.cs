/*
 * Reads the header values of an XML report file: root attributes, document code, reporting period,
 * taxpayer, sender and signer. It does this without parsing the whole file. parseHeaders resets
 * the per-parse state and runs the shared SAXParser with this object as handler. startElement
 * takes values from attributes, chooses the tag at which to stop, and asks formatCache for a
 * matching schema. endElement takes values from element text. When the stop tag opens, or a СлЧаст
 * element closes, a SAXException carrying STOPPED_OK ends the parse, and parseHeaders reports that
 * as success. The fields are shared across calls and read back through the getters after parsing.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.text;
using java.util;
using javax.xml.parsers;
using com.rennefen.mns.formatchecker;
using com.rennefen.mns.formatchecker.intf;
using com.rennefen.mns.formatchecker.util;
using org.xml.sax;
using org.xml.sax.helpers;
namespace com.rennefen.mns.xmlchecker
{
    public class MNSXMLHeaderReader : DefaultHandler
    {
        /// <summary>
        /// Local name of the first element seen. Null means the root has not been reached yet,
        /// which is how startElement recognises the root.
        /// </summary>
        protected internal string rootElement;
        /// <summary>
        /// Name of the XSD chosen from formatCache. It is empty until one is found. parseHeaders
        /// does not clear it, and the period-based lookup in startElement runs only while it is
        /// empty.
        /// </summary>
        protected internal string defaultSchemaFileName;
        protected internal string idFile;
        /// <summary>
        /// Parsed with sdf from the text of a Дата or ДатаФайл element. It keeps its previous value
        /// when that text does not parse.
        /// </summary>
        protected internal Date fileDate;
        private Date docDate;
        protected internal string docTypeInfo;
        protected internal string knd;
        protected internal string typeInfo;
        /// <summary>
        /// Starts equal to formatVersionAttr on the root. A schema lookup or the text of a ВерсФорм
        /// element may replace it.
        /// </summary>
        protected internal string formatVersion;
        /// <summary>
        /// Raw ВерсФорм attribute of the root, or "" when absent. Stop-tag choice and the 4.x/5.x
        /// branches test this field, not formatVersion.
        /// </summary>
        protected internal string formatVersionAttr;
        protected internal string taxcode;
        protected internal string periodCode;
        protected internal string periodYear;
        protected internal string corrNum;
        protected internal string inn;
        protected internal string kpp;
        protected internal string senderINN;
        protected internal string payerName;
        protected internal string signerFIO;
        private string signerType;
        private string senderType;
        protected internal string docPredst;
        /// <summary>
        /// Collects character data. Both startElement and endElement clear it, so at an end tag it
        /// holds only the text that followed the last start or end tag.
        /// </summary>
        protected internal StringBuilder valueBuilder;
        /// <summary>
        /// Local name of the element whose opening ends the parse. The special value "NEXTTAG"
        /// makes the next opened element of any name end it.
        /// </summary>
        protected internal string stopTag;
        protected internal MNSFormatCache formatCache;
        /// <summary>
        /// Set only in the period-based schema branch of startElement. It later receives the
        /// correction number from НДФЛ3 and the INN and KPP when the parse stops.
        /// </summary>
        internal MNSXML40DocHeader currentDoc;
        /// <summary>
        /// When true, failing to find a schema does not throw, and defaultSchemaFileName keeps
        /// whatever it held.
        /// </summary>
        protected internal bool ignoreSPPDFErrors;
        /// <summary>
        /// When true, the root's format version no longer chooses the stop tag, and the НДФЛ2
        /// stop-tag rules apply whatever the root is named.
        /// </summary>
        public bool NDFL2011Mode;
        [Signature("Ljava/util/List<Ljava/lang/String;>;")]
        protected internal List parents;
        protected internal SAXParser saxParser;
        protected internal string errorMsg;
        /// <summary>
        /// One dd.MM.yyyy formatter shared by every instance, created in the static constructor.
        /// </summary>
        protected internal static SimpleDateFormat sdf;
        private string tcDocNum;
        private Date tcDocDate;
        /// <summary>
        /// Message of the SAXException used as a stop signal. parseHeaders and endElement match it
        /// by exact string equality.
        /// </summary>
        public const string STOPPED_OK = "STOPPED ОК";

        /// <summary>
        /// Each call starts again from the root, with the default stop tag and an empty element
        /// stack; a header value that a later file lacks keeps the one read from an earlier file.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
        public virtual bool parseHeaders(InputStream inputStream)
        {
            // The constructor leaves saxParser null when the parser could not be built. In that
            // case nothing is reset and the stream is left open.
            if (saxParser == null)
            {
                return false;
            }
            // A null root makes the next startElement treat its element as the root and recompute
            // the stop tag.
            rootElement = null;
            stopTag = "Файл";
            parents = new ArrayList();
            try
            {
                // Resetting lets the one parser built in the constructor be reused for each file.
                saxParser.reset();
                saxParser.parse(inputStream, this);
            }
            catch (System.Exception ex)
            {
                // MapException yields null for throwables that are not java.lang.Exception, and
                // those are rethrown unchanged.
                Exception parseError = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (parseError == null)
                {
                    throw;
                }
                errorMsg = parseError.getLocalizedMessage();
                if (errorMsg == null)
                {
                    errorMsg = "Общая ошибка (null) XML-парсера.";
                }
                // The early stop is a success. Any other failure is printed and returns false,
                // with errorMsg holding its message. After a stop, errorMsg holds STOPPED_OK
                // itself, and this method never clears it.
                bool stopped = String.instancehelper_equals(errorMsg, STOPPED_OK);
                if (!stopped)
                {
                    java.lang.System.@out.println(errorMsg);
                }
                try
                {
                    // Failures on close are swallowed when they map to an Exception, so the parse
                    // result decides the return value.
                    inputStream.close();
                }
                catch (System.Exception closeError)
                {
                    if (ByteCodeHelper.MapException<Exception>(closeError, ByteCodeHelper.MapFlags.Unused) == null)
                    {
                        throw;
                    }
                }
                return stopped;
            }
            try
            {
                inputStream.close();
            }
            catch (System.Exception closeError)
            {
                if (ByteCodeHelper.MapException<Exception>(closeError, ByteCodeHelper.MapFlags.Unused) == null)
                {
                    throw;
                }
            }
            // Reaching the end of the document without meeting the stop tag also counts as
            // success.
            return true;
        }

        [MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
        public virtual bool parseHeaders(byte[] content)
        {
            // The byte array is read in full by the stream overload, which closes the wrapper when
            // done.
            ByteArrayInputStream inputStream = new ByteArrayInputStream(content);
            return parseHeaders(inputStream);
        }

        [MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
        public virtual bool parseHeaders(File file)
        {
            FileInputStream fileStream;
            try
            {
                // A file that cannot be opened returns false before any state is reset, and
                // errorMsg is not set.
                fileStream = new FileInputStream(file);
            }
            catch (System.Exception ex)
            {
                if (ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
                {
                    throw;
                }
                return false;
            }
            return parseHeaders(fileStream);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal static string getAttrValue(Attributes attrs, string attrName)
        {
            // An absent attribute becomes "", so callers can concatenate or test length without
            // null checks.
            string value = attrs.getValue(attrName);
            if (value == null)
            {
                value = "";
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal static Date getSafeDateAttrValue(Attributes attrs, string attrName)
        {
            // Returns null when the attribute is absent or sdf cannot parse it. For example,
            // "31.12.2020" gives that date.
            string value = attrs.getValue(attrName);
            if (value == null)
            {
                return null;
            }
            try
            {
                return sdf.parse(value);
            }
            catch (System.Exception ex)
            {
                if (ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
                {
                    throw;
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual string getParent()
        {
            // Returns "" when no element is open, for example while the root's own start tag is
            // being handled.
            if (!parents.isEmpty())
            {
                return (string)parents.get(parents.size() - 1);
            }
            return "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] { "org.xml.sax.SAXException" })]
        public virtual void guessSchemaNameCode50(string knd)
        {
            IMNSDocSchema docSchema = null;
            try
            {
                // A failed lookup is treated the same as no schema found.
                docSchema = formatCache.getSchema(knd, formatVersionAttr);
            }
            catch (System.Exception ex)
            {
                if (ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
                {
                    throw;
                }
            }
            bool found = false;
            if (docSchema != null)
            {
                string version = docSchema.getVersion();
                // Accepts a schema whose version starts with '4' or a later character: "5.01"
                // passes and "3.00" does not. The version stored is the root's ВерсФорм attribute,
                // not the schema's own version.
                if (String.instancehelper_charAt(version, 0) >= '4')
                {
                    formatVersion = formatVersionAttr;
                    defaultSchemaFileName = docSchema.getXsdSchemaName();
                    found = true;
                }
            }
            // The SAXException thrown here is wrapped by startElement together with the tag name.
            if (!found && !ignoreSPPDFErrors)
            {
                string msg = "Не удалось найти схему для документа КНД " + knd + ", версией формата " + formatVersionAttr + " и периодом отчетности 50.";
                throw new SAXException(msg);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] { "org.xml.sax.SAXException" })]
        public virtual void guessSchemaName(string knd, Date start, Date end)
        {
            // The lookup receives the period end date as both bounds.
            List list = formatCache.findSuitableFormatVersionForPeriod(knd, end, end);
            bool found = false;
            if (list.size() > 0)
            {
                // Each candidate whose version starts with '4' or higher overwrites formatVersion
                // and the schema name, so the last one wins. The loop stops early when the
                // ВерсФорм attribute ends with that version. With attribute "5.03" and candidates
                // 5.02, 5.03, 5.04 it stops at 5.03; with an empty attribute it ends on 5.04.
                for (int i = 0; i < list.size(); i++)
                {
                    string version = ((IMNSDocSchema)list.get(i)).getVersion();
                    if (String.instancehelper_length(version) == 0 || String.instancehelper_charAt(version, 0) < '4')
                    {
                        continue;
                    }
                    formatVersion = version;
                    defaultSchemaFileName = ((IMNSDocSchema)list.get(i)).getXsdSchemaName();
                    found = true;
                    if (formatVersionAttr != null && !String.instancehelper_isEmpty(formatVersionAttr) && String.instancehelper_endsWith(formatVersionAttr, version))
                    {
                        break;
                    }
                }
                // For this one code and version, an empty ВерсФорм attribute is filled with the
                // chosen version.
                if (String.instancehelper_equals(knd, "1151020") && String.instancehelper_equals(formatVersion, "5.02") && String.instancehelper_length(formatVersionAttr) == 0)
                {
                    formatVersionAttr = formatVersion;
                }
                // Candidates exist but none has a version of 4 or higher.
                if (!found && !ignoreSPPDFErrors)
                {
                    string msg = "Не удалось найти схему для документа КНД " + knd + " и периодом отчетности с " + sdf.format(start) + " по " + sdf.format(end) + ".";
                    throw new SAXException(msg);
                }
            }
            else if (!ignoreSPPDFErrors)
            {
                SimpleDateFormat simpleDateFormat = new SimpleDateFormat("dd.MM.yyyy");
                string msg = "Не удалось найти схему для документа КНД " + knd + " и периодом отчетности с " + simpleDateFormat.format(start) + " по " + simpleDateFormat.format(end);
                throw new SAXException(msg);
            }
        }

        /// <summary>
        /// Hook called for every element after the built-in handling, inside the same try. Anything
        /// it throws is wrapped with the tag name. It does nothing here.
        /// </summary>
        protected internal virtual void processExtraStartElement(string name, Attributes attrs)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] { "org.xml.sax.SAXException" })]
        public override void startElement(string namespaceURI, string sName, string qName, Attributes attrs)
        {
            try
            {
                // Clearing here keeps text that came before a child's start tag out of that
                // child's value.
                valueBuilder.setLength(0);
                if (rootElement == null)
                {
                    rootElement = sName;
                    if (defaultSchemaFileName == null)
                    {
                        defaultSchemaFileName = "";
                    }
                    // ТипИнф is the fallback when ТипИнфо is missing or empty.
                    typeInfo = attrs.getValue("ТипИнфо");
                    if (typeInfo == null || String.instancehelper_length(typeInfo) == 0)
                    {
                        typeInfo = attrs.getValue("ТипИнф");
                    }
                    formatVersionAttr = attrs.getValue("ВерсФорм");
                    if (formatVersionAttr == null)
                    {
                        formatVersionAttr = "";
                    }
                    formatVersion = formatVersionAttr;
                    // Only a non-empty КодНО replaces taxcode, so a value from an earlier file or
                    // element survives an empty one.
                    string attrValue = getAttrValue(attrs, "КодНО");
                    if (String.instancehelper_length(attrValue) > 0)
                    {
                        taxcode = attrValue;
                    }
                    // An empty version or one starting with "5" stops at Подписант, and one
                    // starting with "4" stops at ОписПерСвед. Any other version keeps "Файл", so a
                    // root named Файл stops the parse right after its own attributes are read.
                    if (!NDFL2011Mode)
                    {
                        if (String.instancehelper_length(formatVersion) == 0 || String.instancehelper_startsWith(formatVersion, "5"))
                        {
                            stopTag = "Подписант";
                        }
                        else if (String.instancehelper_startsWith(formatVersion, "4"))
                        {
                            stopTag = "ОписПерСвед";
                        }
                    }
                    // Without a format version the parse stops at ФизЛицо, otherwise at ПолучДох.
                    // This overrides the choice made above.
                    if (String.instancehelper_equals(rootElement, "НДФЛ2") || NDFL2011Mode)
                    {
                        if (String.instancehelper_length(formatVersionAttr) == 0)
                        {
                            stopTag = "ФизЛицо";
                        }
                        else
                        {
                            stopTag = "ПолучДох";
                        }
                    }
                    // Text of a later GUID or НомФайл element replaces this value.
                    idFile = attrs.getValue("ИдФайл");
                }
                else if (String.instancehelper_equals(sName, "СвОтпрЮЛ") || String.instancehelper_equals(sName, "ОтпрЮЛ"))
                {
                    senderINN = attrs.getValue("ИННЮЛ");
                }
                else if (String.instancehelper_equals(sName, "СвОтпрФЛ") || String.instancehelper_equals(sName, "ОтпрФЛ"))
                {
                    senderINN = attrs.getValue("ИННФЛ");
                }
                else if (String.instancehelper_equals(sName, "НПЮЛ") || String.instancehelper_equals(sName, "СвНАЮЛ"))
                {
                    // An absent attribute yields null here. Because the endElement fallbacks test
                    // for null as well as empty, child elements ИННЮЛ, КПП or НаимОрг can then
                    // supply the value.
                    inn = attrs.getValue("ИННЮЛ");
                    kpp = attrs.getValue("КПП");
                    payerName = attrs.getValue("НаимОрг");
                }
                else if (String.instancehelper_equals(sName, "НПФЛ") || String.instancehelper_equals(sName, "СведФЛ1") || String.instancehelper_equals(sName, "СвНАФЛ"))
                {
                    inn = attrs.getValue("ИННФЛ");
                    kpp = "";
                }
                else if (String.instancehelper_equals(sName, "НПИП"))
                {
                    inn = attrs.getValue("ИННИП");
                    kpp = "";
                }
                else if (String.instancehelper_equals(sName, "СвКонтракт1"))
                {
                    inn = attrs.getValue("ИдНомПок1");
                    kpp = attrs.getValue("КПППок1");
                    payerName = attrs.getValue("НаимПок1");
                    // Only this branch turns a missing KPP into "".
                    if (kpp == null)
                    {
                        kpp = "";
                    }
                }
                else if (String.instancehelper_equals(sName, "СвЗвл"))
                {
                    tcDocNum = attrs.getValue("НомерДокНП");
                    tcDocDate = getSafeDateAttrValue(attrs, "ДатаДокНП");
                }
                else if ((String.instancehelper_equals(sName, "ФИОФЛ") || String.instancehelper_equals(sName, "ФИО")) && String.instancehelper_equals(getParent(), "НПФЛ") && String.instancehelper_length(payerName) == 0)
                {
                    payerName = getAttrValue(attrs, "Фамилия") + " " + getAttrValue(attrs, "Имя") + " " + getAttrValue(attrs, "Отчество");
                    payerName = String.instancehelper_trim(payerName);
                }
                else if (String.instancehelper_equals(sName, "Документ") || String.instancehelper_equals(sName, "ОписПерСвед"))
                {
                    // Only attributes that are present replace stored values.
                    string attrValue = attrs.getValue("КНД");
                    if (attrValue != null)
                    {
                        knd = attrValue;
                    }
                    attrValue = attrs.getValue("ГодПериодОтч");
                    if (attrValue != null)
                    {
                        periodYear = attrValue;
                    }
                    // ОтчетГод is read after ГодПериодОтч, so it wins when both are present.
                    attrValue = attrs.getValue("ОтчетГод");
                    if (attrValue != null)
                    {
                        periodYear = attrValue;
                    }
                    // With no KND, or an empty KND and no year, the year falls back to the
                    // previous calendar year by the current clock.
                    if (knd == null || (String.instancehelper_length(knd) == 0 && (periodYear == null || String.instancehelper_length(periodYear) == 0)))
                    {
                        GregorianCalendar calendar = new GregorianCalendar();
                        calendar.add(Calendar.YEAR, -1);
                        periodYear = "" + calendar.get(Calendar.YEAR);
                    }
                    else if (String.instancehelper_equals(knd, "1176004") || String.instancehelper_equals(knd, "1110017"))
                    {
                        // For these two codes a missing year becomes the current calendar year.
                        // For one of them the stop tag also moves to СвКонтракт1.
                        if (periodYear == null || String.instancehelper_length(periodYear) == 0)
                        {
                            GregorianCalendar calendar = new GregorianCalendar();
                            periodYear = "" + calendar.get(Calendar.YEAR);
                            if (String.instancehelper_equals(knd, "1110017"))
                            {
                                stopTag = "СвКонтракт1";
                            }
                        }
                    }
                    // docDate is null when ДатаДок is absent or does not parse.
                    docDate = getSafeDateAttrValue(attrs, "ДатаДок");
                    attrValue = attrs.getValue("ПериодОтч");
                    if (attrValue != null)
                    {
                        periodCode = attrValue;
                    }
                    // Период is read after ПериодОтч, so it wins when both are present.
                    attrValue = attrs.getValue("Период");
                    if (attrValue != null)
                    {
                        periodCode = attrValue;
                    }
                    // Version 4 documents take the correction value from ВидДок, and all others
                    // from НомКорр.
                    if (String.instancehelper_startsWith(formatVersionAttr, "4"))
                    {
                        attrValue = attrs.getValue("ВидДок");
                    }
                    else
                    {
                        attrValue = attrs.getValue("НомКорр");
                    }
                    if (attrValue != null)
                    {
                        corrNum = attrValue;
                    }
                    attrValue = getAttrValue(attrs, "КодНО");
                    if (String.instancehelper_length(attrValue) > 0)
                    {
                        taxcode = attrValue;
                    }
                    // When a root not named Файл gives no KND, the ТипИнфо or ТипИнф value from
                    // the root is used instead.
                    if ((knd == null || String.instancehelper_length(knd) == 0) && !String.instancehelper_equals(rootElement, "Файл") && typeInfo != null)
                    {
                        knd = typeInfo;
                    }
                    // The period-based lookup runs only for a known KND, an empty or 5.x version,
                    // and no schema chosen yet. The period number, type and year come from the
                    // header built from this same element's attributes.
                    if (knd != null && String.instancehelper_length(knd) != 0 && (String.instancehelper_equals(formatVersionAttr, "") || String.instancehelper_startsWith(formatVersionAttr, "5")) && String.instancehelper_length(defaultSchemaFileName) == 0)
                    {
                        MNSXML40DocHeader docHeader = new MNSXML40DocHeader();
                        docHeader.setDocParams(attrs);
                        int year;
                        try
                        {
                            // A non-numeric year becomes a RuntimeException, which the catch below
                            // wraps with the tag name.
                            year = Integer.parseInt(docHeader.periodYear);
                        }
                        catch (System.Exception ex)
                        {
                            if (ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
                            {
                                throw;
                            }
                            throw new RuntimeException("Ошибка в годе отчетного периода [" + docHeader.periodYear + "] (должен быть целым числом)");
                        }
                        Date periodStart = MNSPeriodHelper.getPeriodStart(docHeader.getPeriodNum(), docHeader.getPeriodType(), year);
                        Date periodEnd = MNSPeriodHelper.getPeriodEnd(docHeader.getPeriodNum(), docHeader.getPeriodType(), year);
                        currentDoc = docHeader;
                        // Period number 50 is looked up by KND and version alone, not by dates.
                        if (docHeader.getPeriodNum() == 50)
                        {
                            guessSchemaNameCode50(knd);
                        }
                        else
                        {
                            guessSchemaName(knd, periodStart, periodEnd);
                        }
                        if (String.instancehelper_equals(knd, "1151020"))
                        {
                            stopTag = "НДФЛ3";
                        }
                    }
                    else if (knd != null && String.instancehelper_length(knd) != 0 && String.instancehelper_startsWith(formatVersionAttr, "4"))
                    {
                        try
                        {
                            defaultSchemaFileName = formatCache.getSchema(knd, formatVersion).getXsdSchemaName();
                        }
                        catch (System.Exception ex)
                        {
                            Exception schemaError = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
                            if (schemaError == null)
                            {
                                throw;
                            }
                            if (!ignoreSPPDFErrors)
                            {
                                string msg = schemaError.getMessage();
                                throw new SAXException(msg, schemaError);
                            }
                        }
                    }
                }
                else if (String.instancehelper_equals(sName, "НДФЛ3"))
                {
                    // Stores the parsed correction number plus one in the header; "0" becomes 1. A
                    // non-numeric value fails and is wrapped below.
                    string attrValue = attrs.getValue("НомКорр");
                    if (attrValue != null)
                    {
                        corrNum = attrValue;
                        currentDoc.setCorrNum(Integer.parseInt(corrNum) + 1);
                    }
                    attrValue = attrs.getValue("КодНО");
                    if (attrValue != null)
                    {
                        taxcode = attrValue;
                    }
                }
                else if (String.instancehelper_equals(sName, "ФИО") && String.instancehelper_equals(getParent(), "Подписант"))
                {
                    // The signer name is joined with commas, unlike the payer name, and is not
                    // trimmed. With no Отчество it reads "A,B,".
                    signerFIO = getAttrValue(attrs, "Фамилия") + "," + getAttrValue(attrs, "Имя") + "," + getAttrValue(attrs, "Отчество");
                }
                else if (String.instancehelper_equals(sName, "Подписант"))
                {
                    signerType = getAttrValue(attrs, "ПрПодп");
                }
                else if (String.instancehelper_equals(sName, "СвОтпр"))
                {
                    senderType = getAttrValue(attrs, "ПрОтпр");
                }
                processExtraStartElement(sName, attrs);
            }
            catch (System.Exception ex)
            {
                Exception elementError = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (elementError == null)
                {
                    throw;
                }
                StackTraceElement[] stackTrace = elementError.getStackTrace();
                string msg = "Ошибка при разборе реквизита (открытие тэга) " + sName + ": " + elementError.getMessage() + " в " + stackTrace[0].toString();
                throw new SAXException(msg, elementError);
            }
            // The push happens even when the parse is about to stop, so parents always matches the
            // open elements.
            parents.add(sName);
            if (String.instancehelper_equals(sName, stopTag) || String.instancehelper_equals(stopTag, "NEXTTAG"))
            {
                // Reaching Подписант does not stop the parse yet. The stop moves to the next
                // element, so the signer's first child is still handled. When that child is a ФИО
                // element, it overwrites the signerFIO copied from payerName here.
                if (String.instancehelper_equals(stopTag, "Подписант"))
                {
                    docPredst = getAttrValue(attrs, "ДокПредст");
                    // The payer name is used as the signer only for ДокПредст "1" with a
                    // 12-character INN.
                    if (String.instancehelper_equals(docPredst, "1") && String.instancehelper_length(inn) == 12)
                    {
                        signerFIO = payerName;
                    }
                    stopTag = "NEXTTAG";
                }
                else
                {
                    // currentDoc exists only after the period-based schema branch has run.
                    if (currentDoc != null)
                    {
                        currentDoc.setPayerINN(inn);
                        currentDoc.setPayerKPP(kpp);
                    }
                    // Throwing this sentinel is the only way to stop a SAX parse early;
                    // parseHeaders recognises the exact message and reports success.
                    throw new SAXException(STOPPED_OK);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] { "org.xml.sax.SAXException" })]
        public override void characters(char[] buf, int offset, int len)
        {
            // The parser may deliver one text node in several chunks, so chunks are appended
            // rather than assigned.
            valueBuilder.append(buf, offset, len);
        }

        [Throws(new string[] { "org.xml.sax.SAXParseException" })]
        public override void error(SAXParseException e)
        {
            // Rethrowing makes errors the parser reports as recoverable end the parse, and
            // parseHeaders then returns false.
            throw e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] { "org.xml.sax.SAXException" })]
        public override void endElement(string namespaceURI, string sName, string qName)
        {
            try
            {
                // Pops the element being closed, keeping parents in step with startElement.
                if (!parents.isEmpty())
                {
                    parents.remove(parents.size() - 1);
                }
                string text = valueBuilder.toString();
                valueBuilder.setLength(0);
                // The throw sits inside the try, so the catch below must pass STOPPED_OK through
                // unwrapped for parseHeaders to recognise it.
                if (String.instancehelper_equals(sName, "СлЧаст"))
                {
                    throw new SAXException(STOPPED_OK);
                }
                if (String.instancehelper_equals(sName, "GUID") || String.instancehelper_equals(sName, "НомФайл"))
                {
                    idFile = text;
                }
                else if (String.instancehelper_equals(sName, "Дата") || String.instancehelper_equals(sName, "ДатаФайл"))
                {
                    try
                    {
                        fileDate = sdf.parse(text);
                    }
                    catch (System.Exception ex)
                    {
                        if (ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
                        {
                            throw;
                        }
                    }
                }
                else if (String.instancehelper_equals(sName, "ТипИнф"))
                {
                    docTypeInfo = text;
                }
                else if (String.instancehelper_equals(sName, "ВерсФорм"))
                {
                    // This changes formatVersion only. The stop tag and the branches keyed on
                    // formatVersionAttr are already decided by then.
                    formatVersion = text;
                }
                else if (String.instancehelper_equals(sName, "ИдПол"))
                {
                    // Unlike КодНО, ИдПол text replaces taxcode unconditionally.
                    taxcode = text;
                }
                else if (String.instancehelper_equals(sName, "ИННФЛ") || String.instancehelper_equals(sName, "ИННЮЛ"))
                {
                    // Element text fills INN, KPP or name only when the attribute branches left
                    // them null or empty, so attribute values take priority.
                    if (inn == null || String.instancehelper_length(inn) == 0)
                    {
                        inn = text;
                    }
                }
                else if (String.instancehelper_equals(sName, "КПП"))
                {
                    if (kpp == null || String.instancehelper_length(kpp) == 0)
                    {
                        kpp = text;
                    }
                }
                else if (String.instancehelper_equals(sName, "НаимОрг"))
                {
                    if (payerName == null || String.instancehelper_length(payerName) == 0)
                    {
                        payerName = text;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Exception elementError = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (elementError == null)
                {
                    throw;
                }
                // Passes the stop signal through unchanged. Wrapping it would change the message
                // and turn a stop into a failure.
                if (String.instancehelper_equals(elementError.getMessage(), STOPPED_OK))
                {
                    throw new SAXException(STOPPED_OK);
                }
                StackTraceElement[] stackTrace = elementError.getStackTrace();
                string msg = "Ошибка при разборе реквизита (закрытие тэга) " + sName + ": " + elementError.getMessage() + " в " + stackTrace[0].toString();
                throw new SAXException(msg, elementError);
            }
        }

        public virtual string getRootElement()
        {
            return rootElement;
        }

        public virtual string getDefaultSchemaFileName()
        {
            return defaultSchemaFileName;
        }

        public virtual string getIdFile()
        {
            return idFile;
        }

        public virtual Date getFileDate()
        {
            return fileDate;
        }

        public virtual string getDocTypeInfo()
        {
            return docTypeInfo;
        }

        /// <summary>
        /// May differ from getFormatVersionAttr after a schema lookup or a ВерсФорм element.
        /// </summary>
        public virtual string getFormatVersion()
        {
            return formatVersion;
        }

        public virtual string getTaxcode()
        {
            return taxcode;
        }

        /// <summary>
        /// Holds the last failure message, or STOPPED_OK after an early stop. It is not cleared by
        /// a later successful parse.
        /// </summary>
        public virtual string getErrorMsg()
        {
            return errorMsg;
        }

        public virtual string getFormatVersionAttr()
        {
            return formatVersionAttr;
        }

        /// <summary>
        /// The root element of the next parse replaces this value.
        /// </summary>
        public virtual void setFormatVersionAttr(string formatVersionAttr)
        {
            this.formatVersionAttr = formatVersionAttr;
        }

        public virtual string getStopTag()
        {
            return stopTag;
        }

        /// <summary>
        /// parseHeaders resets the stop tag to "Файл" and the root may change it again, so a value
        /// set before parsing is replaced.
        /// </summary>
        public virtual void setStopTag(string stopTag)
        {
            this.stopTag = stopTag;
        }

        public virtual string getKnd()
        {
            return knd;
        }

        public virtual string getCorrNum()
        {
            return corrNum;
        }

        public virtual string getTaxpayerINN()
        {
            return inn;
        }

        public virtual string getTaxpayerKPP()
        {
            return kpp;
        }

        /// <summary>
        /// Comes from НаимОрг, НаимПок1, a joined ФИО under НПФЛ, or НаимОрг element text,
        /// whichever is reached first.
        /// </summary>
        public virtual string getTaxpayerName()
        {
            return payerName;
        }

        /// <summary>
        /// A КНД attribute on a later Документ or ОписПерСвед element replaces this value.
        /// </summary>
        public virtual void setKnd(string knd)
        {
            this.knd = knd;
        }

        public virtual string getPeriodCode()
        {
            return periodCode;
        }

        public virtual void setPeriodCode(string periodCode)
        {
            this.periodCode = periodCode;
        }

        public virtual string getPeriodYear()
        {
            return periodYear;
        }

        public virtual string getTypeInfo()
        {
            return typeInfo;
        }

        /// <summary>
        /// Used only if no year attribute is found and the fallbacks in startElement do not apply.
        /// </summary>
        public virtual void setPeriodYear(string periodYear)
        {
            this.periodYear = periodYear;
        }

        public virtual bool isIgnoreSPPDFErrors()
        {
            return ignoreSPPDFErrors;
        }

        /// <summary>
        /// Read during schema lookup, so it must be set before parseHeaders.
        /// </summary>
        public virtual void setIgnoreSPPDFErrors(bool ignoreSPPDFErrors)
        {
            this.ignoreSPPDFErrors = ignoreSPPDFErrors;
        }

        public virtual void setTypeInfo(string typeInfo)
        {
            this.typeInfo = typeInfo;
        }

        /// <summary>
        /// Surname, name and patronymic joined by commas from ФИО under Подписант, or a copy of the
        /// payer name.
        /// </summary>
        public virtual string getSignerFIO()
        {
            return signerFIO;
        }

        public virtual string getSenderINN()
        {
            return senderINN;
        }

        public virtual string getSignerType()
        {
            return signerType;
        }

        public virtual string getSenderType()
        {
            return senderType;
        }

        public virtual string getTcDocNum()
        {
            return tcDocNum;
        }

        public virtual Date getTcDocDate()
        {
            return tcDocDate;
        }

        public virtual Date getDocDate()
        {
            return docDate;
        }

        static MNSXMLHeaderReader()
        {
            // Shared by every instance for parsing and for error messages.
            sdf = new SimpleDateFormat("dd.MM.yyyy");
        }

        public MNSXMLHeaderReader(MNSFormatCache formatCache)
        {
            // Starting every string at "" lets the length checks in startElement and endElement
            // run before any value is read.
            idFile = "";
            docTypeInfo = "";
            knd = "";
            typeInfo = "";
            formatVersion = "";
            formatVersionAttr = "";
            taxcode = "";
            periodCode = "";
            periodYear = "";
            corrNum = "";
            inn = "";
            kpp = "";
            senderINN = "";
            payerName = "";
            signerFIO = "";
            signerType = "";
            senderType = "";
            docPredst = "";
            valueBuilder = new StringBuilder();
            stopTag = "Файл";
            parents = new ArrayList();
            this.formatCache = formatCache;
            try
            {
                SAXParserFactory factory = SAXParserFactory.newInstance();
                // Namespace awareness makes sName the local name, which every tag comparison
                // relies on.
                factory.setNamespaceAware(true);
                // External general and parameter entities are not loaded, so a header parse reads
                // only the given stream.
                factory.setFeature("http://xml.org/sax/features/external-general-entities", false);
                factory.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
                saxParser = factory.newSAXParser();
            }
            catch (System.Exception ex)
            {
                // On failure saxParser stays null, and every parseHeaders call then returns false.
                Exception creationError = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (creationError == null)
                {
                    throw;
                }
                java.lang.System.err.println("Не удалось создать парсер заголовка: " + creationError.getMessage());
                creationError.printStackTrace();
            }
        }
    }
}
