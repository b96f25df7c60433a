/*
 * Validates an XML document against an XSD schema while walking it with SAX, keeping the path of
 * open elements and the text of the current element, and reporting problems through a logger. The
 * caller builds it from a file or a byte array, sets the schema file name, schema cache and
 * logger, then calls parse. Inside parse the reader sends events to a schema ValidatorHandler,
 * which passes content events back to this object and sends its validation errors to the error,
 * warning and fatalError methods here. Selected tags are also passed to a script checker from the
 * cache and to subclass hooks. checkDocPeriod is a separate check of a document header's reporting
 * period against the format cache.
 */
using com.rennefen.mns.formatchecker;
using com.rennefen.mns.formatchecker.intf;
using com.rennefen.mns.formatchecker.util;
using IKVM.Attributes;
using java.io;
using java.lang;
using java.util;
using javax.xml.parsers;
using javax.xml.validation;
using org.xml.sax;
namespace com.rennefen.mns.xmlchecker
{
	public class MNSXMLFile : org.xml.sax.helpers.DefaultHandler
	{
        public static bool showStatsMode;
        /// <summary>
        /// Builds one shared namespace-aware parser with external general and parameter entities
        /// turned off. If creation fails it only prints a message and defaultSAXParser stays null,
        /// and parse then builds its own parser.
        /// </summary>
        static MNSXMLFile()
        {
        showStatsMode = false;
        SAXParserFactory factory = SAXParserFactory.newInstance();
        factory.setNamespaceAware(true);
        try
        {
            factory.setFeature("http://xml.org/sax/features/external-general-entities", false);
            factory.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
            MNSXMLFile.defaultSAXParser = factory.newSAXParser();
        }
        catch (Exception ex)
        {
            java.lang.System.err.println("Не удалось создать SAX-парсер: " + java.lang.Throwable.instancehelper_getMessage(ex));
        }
        }
        /// <summary>
        /// Set by parse from schemaFileName through xsdCache, so a value given to setSchema is
        /// replaced when parse runs.
        /// </summary>
        protected internal Schema schema = null;
        protected internal string schemaFileName = null;
        protected internal SAXParser saxParser = null;
        protected internal MNSXMLScriptChecker scriptChecker = null;
        /// <summary>
        /// Supplied by the parser through setDocumentLocator. It is the position source for the
        /// string overloads of warning, error and fatalError, so those give useful positions only
        /// while a parse is running.
        /// </summary>
        protected internal Locator docLocator = null;
        protected internal string filename = null;
        protected internal InputStream @is = null;
        protected internal string currentTag = "";
        /// <summary>
        /// Reset to null at every end element.
        /// </summary>
        protected internal string currentElementType = "";
        /// <summary>
        /// Line and column of the last reported error. Both start at -1, so the first error never
        /// counts as a repeat.
        /// </summary>
        protected internal int prevErrorCol = -1;
        protected internal int prevErrorRow = -1;
        /// <summary>
        /// Cleared at every start and end tag, so an element's value is only the text after the
        /// last tag boundary inside it. Example: for &lt;a&gt;x&lt;b&gt;y&lt;/b&gt;z&lt;/a&gt;, b
        /// gets "y" and a gets "z".
        /// </summary>
        protected internal StringBuilder valueBuilder = new StringBuilder();
        protected internal ValidatorHandler vh = null;
        /// <summary>
        /// Counted by error(SAXParseException), which aborts the parse once it passes 100.
        /// </summary>
        protected internal int errorCount = 0;
        protected internal MNSXMLCheckerLoggerIntf errorLogger = null;
        protected internal XSDSchemaCache xsdCache = null;
        [Signature("Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;")]
        protected internal Map namespaces = new HashMap();
        /// <summary>
        /// Starts empty. checkDocPeriod passes it with the KND code to look up the format schema.
        /// </summary>
        protected internal string version = "";
        protected internal MNSFormatCache mnsFormatCache = null;
        [Signature("Ljava/util/Set<Ljava/lang/String;>;")]
        protected internal Set importantRequisites;
        [Signature("Ljava/util/List<Ljava/lang/String;>;")]
        protected internal List tagChain;
        protected internal static SAXParser defaultSAXParser = null;
        /// <summary>
        /// Subclass hook. startElement calls it only for names in importantRequisites, and the base
        /// version does nothing.
        /// </summary>
        protected internal virtual void processStartElement(string sName, Attributes attrs)
        {
        }
        /// <summary>
        /// endElement calls this before popping, so the closing element is the last entry and its
        /// parent is the one before it. Example: for the chain [A, B, C] while C closes, the result
        /// is B. For the root element the result is "".
        /// </summary>
        protected internal virtual string getParentTag()
        {
            int size = this.tagChain.size();
            if (size > 1)
            {
                return (string)this.tagChain.get(size - 2);
            }
            return "";
        }
        /// <summary>
        /// Subclass hook. It receives the parent name, the element name and the text collected
        /// since the last tag boundary.
        /// </summary>
        protected internal virtual void processEndElement(string parent, string sName, string value)
        {
        }
        [Throws(new string[]
	{
		"java.lang.Exception"
	})]
        public virtual void fatalError(string msg)
        {
            int column = this.docLocator.getColumnNumber();
            int lineNumber = this.docLocator.getLineNumber();
            this.errorLogger.logFatalError(lineNumber, column, msg);
            throw new Exception(msg);
        }
        /// <summary>
        /// Keeps only the file name without its directory. If the file cannot be opened the
        /// exception is swallowed and the stream stays null, so parse later logs the missing-data
        /// message.
        /// </summary>
        public MNSXMLFile(string filename, MNSFormatCache mnsFormatCache)
        {
        File f = new File(filename);
        this.filename = f.getName();
        this.importantRequisites = new HashSet();
        this.mnsFormatCache = mnsFormatCache;
        try
        {
            this.@is = new FileInputStream(f);
        }
        catch (Exception)
        {
        }
        }
        /// <summary>
        /// Reads from memory. The filename field stays null here.
        /// </summary>
        public MNSXMLFile(byte[] content, MNSFormatCache mnsFormatCache)
        {
        this.importantRequisites = new HashSet();
        this.mnsFormatCache = mnsFormatCache;
        this.@is = new ByteArrayInputStream(content);
        }
        /// <summary>
        /// Returns "" when the attribute is missing or the lookup fails, so callers never get null.
        /// </summary>
        public static string getAttrValueSafe(Attributes attrs, string key)
        {
        try
        {
            string value = attrs.getValue(key);
            if (value == null)
            {
                value = "";
            }
            return value;
        }
        catch (Exception)
        {
            return "";
        }
        }
        /// <summary>
        /// Returns 0 for a missing or non-integer value. Example: "12a" or " 5" makes parseInt
        /// throw, and the result is 0.
        /// </summary>
        public static int getAttrIntValueSafe(Attributes attrs, string key)
        {
        try
        {
            string value = attrs.getValue(key);
            if (value == null)
            {
                return 0;
            }
            return Integer.parseInt(value);
        }
        catch (Exception)
        {
            return 0;
        }
        }
        /// <summary>
        /// Same as the two-argument version but falls back to the caller's value. Example: with
        /// defaultValue -1 and n="x", the result is -1.
        /// </summary>
        public static int getAttrIntValueSafe(Attributes attrs, string key, int defaultValue)
        {
        try
        {
            string value = attrs.getValue(key);
            if (value == null)
            {
                return defaultValue;
            }
            return Integer.parseInt(value);
        }
        catch (Exception)
        {
            return defaultValue;
        }
        }
        [Throws(new string[]
	{
		"org.xml.sax.SAXException"
	})]
        public override void startElement(string namespaceURI, string sName, string qName, Attributes attrs)
        {
            // The script checker's onOpenTag runs before the push, so it sees only the ancestors
            // of the new tag. Next the tag is pushed, the text buffer is cleared and the subclass
            // hook runs.
            this.currentTag = sName;
            if (this.scriptChecker != null && this.scriptChecker.getImportantTags().contains(sName))
            {
                this.scriptChecker.onOpenTag(sName, this.tagChain, attrs);
            }
            this.tagChain.add(sName);
            this.valueBuilder.setLength(0);
            if (this.importantRequisites.contains(sName))
            {
                this.processStartElement(sName, attrs);
            }
            // After the push, a size of 1 means the root element, so the encoding check runs once
            // per document.
            if (this.tagChain.size() <= 1)
            {
                string encoding = ((org.xml.sax.ext.Locator2)this.docLocator).getEncoding();
                if (!String.instancehelper_equalsIgnoreCase(encoding, "windows-1251"))
                {
                    StringBuilder message = new StringBuilder().append("Обнаружена кодировка ").append(encoding).append(", для XML-документов допускается согласно формату только windows-1251!");
                    this.errorLogger.logFatalError(1, 1, message.toString());
                }
            }
        }
        [Throws(new string[]
	{
		"org.xml.sax.SAXException"
	})]
        public override void startPrefixMapping(string prefix, string uri)
        {
            // Records each prefix declaration as the parser reports it, for later lookup through
            // getNamespaces.
            this.namespaces.put(prefix, uri);
        }
        [Throws(new string[]
	{
		"org.xml.sax.SAXException"
	})]
        public override void endElement(string namespaceURI, string sName, string qName)
        {
            // The parent is read before the pop, while the closing element is still last in the
            // chain.
            string parent = this.getParentTag();
            string value = this.valueBuilder.toString();
            this.valueBuilder.setLength(0);
            this.currentElementType = null;
            if (this.tagChain.size() > 0)
            {
                // Guarded so that an empty chain does not cause a remove at index -1.
                this.tagChain.remove(this.tagChain.size() - 1);
            }
            if (this.scriptChecker != null && this.scriptChecker.getImportantTags().contains(sName))
            {
                // Runs after the pop, so the chain passed here has the same ancestors that
                // onOpenTag saw for this tag.
                this.scriptChecker.onCloseTag(sName, this.tagChain, value);
            }
            if (this.importantRequisites.contains(sName))
            {
                this.processEndElement(parent, sName, value);
            }
        }
        [Throws(new string[]
	{
		"org.xml.sax.SAXException"
	})]
        public override void characters(char[] buf, int offset, int len)
        {
            // The parser may split one text node into several calls, and appending joins the
            // pieces.
            this.valueBuilder.append(buf, offset, len);
        }
        public override void warning(SAXParseException e)
        {
            // Uses the position carried by the exception rather than the locator. Warnings are not
            // counted.
            int column = e.getColumnNumber();
            int lineNumber = e.getLineNumber();
            this.errorLogger.logWarning(lineNumber, column, java.lang.Throwable.instancehelper_getLocalizedMessage(e));
        }
        /// <summary>
        /// For checks run during parsing. The position is wherever the locator is at that moment.
        /// </summary>
        public virtual void warning(string msg)
        {
            int column = this.docLocator.getColumnNumber();
            int lineNumber = this.docLocator.getLineNumber();
            this.errorLogger.logWarning(lineNumber, column, msg);
        }
        [Throws(new string[]
	{
		"org.xml.sax.SAXParseException"
	})]
        public override void error(SAXParseException e)
        {
        int column = e.getColumnNumber();
        int lineNumber = e.getLineNumber();
            // A second error at the same line and column as the one before is logged at 0,0.
            // Example: errors at (10,5), (10,5), (11,2) are logged as (10,5), (0,0), (11,2).
            if (column == this.prevErrorCol && lineNumber == this.prevErrorRow)
            {
                this.errorLogger.logError(0, 0, java.lang.Throwable.instancehelper_getLocalizedMessage(e));
            }
            else
            {
                this.errorLogger.logError(lineNumber, column, java.lang.Throwable.instancehelper_getLocalizedMessage(e));
            }
            this.errorCount++;
            // Repeats count too. The 101st error throws, and parse catches that and logs it as a
            // system error.
            if (this.errorCount > 100)
            {
                throw new SAXParseException("Слишком много ошибок! Проверка прекращена.", null);
            }
            this.prevErrorCol = column;
            this.prevErrorRow = lineNumber;
        }
        [Throws(new string[]
	{
		"java.lang.Exception"
	})]
        public virtual void error(string msg)
        {
            // Uses the same repeat-position rule as the SAXParseException overload, but it never
            // throws, so it cannot end the parse.
            int column = this.docLocator.getColumnNumber();
            int lineNumber = this.docLocator.getLineNumber();
            if (column == this.prevErrorCol && lineNumber == this.prevErrorRow)
            {
                this.errorLogger.logError(0, 0, msg);
                this.errorCount++;
            }
            else
            {
                this.errorLogger.logError(lineNumber, column, msg);
            }
            this.prevErrorCol = column;
            this.prevErrorRow = lineNumber;
        }
        [Throws(new string[]
	{
		"org.xml.sax.SAXParseException"
	})]
        public override void fatalError(SAXParseException e)
        {
            int column = e.getColumnNumber();
            int lineNumber = e.getLineNumber();
            // Logs and rethrows, so the parse stops. parse then also logs the exception as a
            // system error.
            this.errorLogger.logFatalError(lineNumber, column, java.lang.Throwable.instancehelper_getLocalizedMessage(e));
            throw e;
        }
        public override void setDocumentLocator(Locator loc)
        {
            this.docLocator = loc;
        }
        /// <summary>
        /// Unlike parse, this parser validates by itself because the schema is set on the factory.
        /// It is stored in saxParser and returned. On failure it prints the stack trace and returns
        /// null.
        /// </summary>
        public virtual SAXParser getSAXParser(Schema schema)
        {
        SAXParserFactory saxParserFactory = SAXParserFactory.newInstance();
        saxParserFactory.setNamespaceAware(true);
        saxParserFactory.setSchema(schema);
        try
        {
            saxParserFactory.setFeature("http://xml.org/sax/features/external-general-entities", false);
            saxParserFactory.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
            this.saxParser = saxParserFactory.newSAXParser();
        }
        catch (Exception ex)
        {
            java.lang.Throwable.instancehelper_printStackTrace(ex);
            return null;
        }
        return this.saxParser;
        }
        public virtual bool checkDocPeriod(MNSXML40DocHeader dh)
        {
            try
            {
                // A missing schema is logged and returns false directly, without going through the
                // catch below.
                IMNSDocSchema docSchema = this.mnsFormatCache.getSchema(dh.getKND(), this.version);
                if (docSchema == null)
                {
                    this.errorLogger.logFatalError(0, 0, "Не удалось найти в справочнике период действия формата КНД " + dh.getKND() + " версии " + this.version);
                    return false;
                }
                int intThisYear;
                try
                {
                    intThisYear = Integer.parseInt(dh.periodYear);
                }
                catch (Exception)
                {
                    // Thrown as an exception that the outer catch takes, so a bad year is logged
                    // as fatal and the method returns false.
                    throw new RuntimeException("Ошибка в годе отчетного периода [" + dh.periodYear + "] (должен быть целым числом)");
                }
                string periodCode = dh.periodCodeFormatXML;
                // An empty or missing code is treated as "34" for the checks below. The error
                // message still shows the original value.
                if (periodCode == null || String.instancehelper_length(periodCode) == 0)
                {
                    periodCode = "34";
                }
                // Only code "50" skips the check of the period's dates against the format's
                // validity range.
                if (!String.instancehelper_equals(periodCode, "50"))
                {
                    Date periodStart = MNSPeriodHelper.getPeriodStart(dh.getPeriodNum(), dh.getPeriodType(), intThisYear);
                    Date periodEnd = MNSPeriodHelper.getPeriodEnd(dh.getPeriodNum(), dh.getPeriodType(), intThisYear);
                    GenericMNSFormChecker.checkFormatPeriodCommon(periodStart, periodEnd, docSchema, this.mnsFormatCache);
                }
                if (!docSchema.isPeriodAllowed(periodCode))
                {
                    string allowed = "";
                    Set allowedPeriods = docSchema.getAllowedPeriods();
                    Iterator iterator = allowedPeriods.iterator();
                    while (iterator.hasNext())
                    {
                        // Joins the allowed codes with commas in the set's iteration order.
                        // Example: {21, 31} gives "21,31".
                        StringBuilder builder = new StringBuilder().append(allowed).append((string)iterator.next());
                        allowed = builder.append(!iterator.hasNext() ? "" : ",").toString();
                    }
                    StringBuilder message = new StringBuilder().append("Код периода [").append(dh.periodCodeFormatXML).append("] не является допустимым для данной формы отчетности. Допустимые коды: ");
                    throw new Exception(message.append(allowed).toString());
                }
            }
            catch (Exception ex)
            {
                // Every failure ends here and is logged as fatal at 0,0. If the logger itself
                // fails, both messages go to stderr. Either way the method returns false.
                try
                {
                    this.errorLogger.logFatalError(0, 0, java.lang.Throwable.instancehelper_getMessage(ex));
                }
                catch (Exception e2)
                {
                    java.lang.System.err.println("Не удалось вывести текст ошибки " + java.lang.Throwable.instancehelper_getMessage(ex) + ": " + java.lang.Throwable.instancehelper_getMessage(e2));
                }
                return false;
            }
            return true;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void parse()
        {
            long startTime = java.lang.System.currentTimeMillis();
        this.tagChain = new ArrayList();
            try
            {
                if (this.schemaFileName == null || String.instancehelper_isEmpty(this.schemaFileName))
                {
                    throw new Exception("Не удалось определить XSD-схему для проверки данного файла. Возможно, имя файла и содержимое корневых тэгов не позволяют определить его тип, либо период отчетности не входит в диапазоны действия доступных версий XML-форматов.");
                }
            this.schema = this.xsdCache.getSchema(this.schemaFileName);
            if (this.schema == null)
            {
                throw new Exception("Не удалось загрузить XSD-схему. Возможно, имя файла и содержимое корневых тэгов не позволяют определить его тип.");
            }
            // Shares the static parser. If static setup failed, an equivalent parser is built
            // here, and a failure at this point is logged through the catch.
            this.saxParser = MNSXMLFile.defaultSAXParser;
            if (this.saxParser == null)
            {
                SAXParserFactory factory = SAXParserFactory.newInstance();
                factory.setNamespaceAware(true);
                factory.setFeature("http://xml.org/sax/features/external-general-entities", false);
                factory.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
                this.saxParser = factory.newSAXParser();
            }
            this.scriptChecker = this.xsdCache.getScriptChecker(this.schemaFileName);
            if (this.@is == null)
            {
                throw new Exception("Не обнаружен файл с данными!");
            }
            // Wires the pipeline reader → validator → this object. Schema errors come back to this
            // object's error methods.
            this.vh = this.schema.newValidatorHandler();
            this.vh.setErrorHandler(this);
            this.vh.setContentHandler(this);
            XMLReader xmlReader = this.saxParser.getXMLReader();
            xmlReader.setContentHandler(this.vh);
            // Errors the reader raises itself go to a separate MNSXMLErrorHandler and not to this
            // object's error methods.
            xmlReader.setErrorHandler(new MNSXMLErrorHandler());
            InputSource inputSource = new InputSource(this.@is);
            if (this.scriptChecker != null)
            {
                // The logger and the file are set before enterContext and onStartChecking, so the
                // checker can report from its first callback.
                this.scriptChecker.setLogger(this.errorLogger);
                this.scriptChecker.setXmlFile(this);
                this.scriptChecker.enterContext();
                this.scriptChecker.onStartChecking();
            }
            // The stream is consumed at this point. It is closed and set to null below, so a second
            // parse on the same object fails with the missing-data message.
            xmlReader.parse(inputSource);
            if (this.scriptChecker != null)
            {
                this.scriptChecker.onFinishChecking();
            }
            }
            catch (Exception e)
            {
            this.errorLogger.logSystemError("Фатальная ошибка разбора XML-файла :" + java.lang.Throwable.instancehelper_getMessage(e));
            }
            // exitContext runs after the catch, whether or not the parse succeeded.
            if (this.scriptChecker != null)
            {
                this.scriptChecker.exitContext();
            }
            if (this.@is != null)
            {
                this.@is.close();
            }
            // With the stream released, a later parse on this object reports missing data.
            this.@is = null;
            long finishTime = java.lang.System.currentTimeMillis();
            // The measured time includes loading the schema and setting up the checker, not only
            // the parse itself.
            if (MNSXMLFile.showStatsMode)
            {
                java.lang.System.@out.println("[PERFORMANCE]Отработка валидирующего парсера: " + (finishTime - startTime) + "мс");
            }
        }
        public virtual Schema getSchema()
        {
            return this.schema;
        }
        public virtual void setSchema(Schema schema)
        {
            this.schema = schema;
        }
        public virtual string getSchemaFileName()
        {
            return this.schemaFileName;
        }
        /// <summary>
        /// parse requires a non-empty value here and looks up both the schema and the script
        /// checker with it.
        /// </summary>
        public virtual void setSchemaFileName(string schemaFileName)
        {
            this.schemaFileName = schemaFileName;
        }
        public virtual Locator getDocLocator()
        {
            return this.docLocator;
        }
        public virtual MNSXMLCheckerLoggerIntf getErrorLogger()
        {
            return this.errorLogger;
        }
        public virtual void setErrorLogger(MNSXMLCheckerLoggerIntf errorLogger)
        {
            this.errorLogger = errorLogger;
        }
        public virtual XSDSchemaCache getXsdCache()
        {
            return this.xsdCache;
        }
        public virtual void setXsdCache(XSDSchemaCache xsdCache)
        {
            this.xsdCache = xsdCache;
        }
        [Signature("()Ljava/util/List<Ljava/lang/String;>;")]
        public virtual List getTagChain()
        {
            // Returns the live list that parsing changes and that is passed to the script checker.
            // It is not a copy.
            return this.tagChain;
        }
        [Signature("()Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;")]
        public virtual Map getNamespaces()
        {
            // Returns the live map, which keeps mappings from all parses made by this object.
            return this.namespaces;
        }
        public virtual MNSFormatCache getMnsFormatCache()
        {
            return this.mnsFormatCache;
        }
        public virtual void setMnsFormatCache(MNSFormatCache mnsFormatCache)
        {
            this.mnsFormatCache = mnsFormatCache;
        }
    }
}
