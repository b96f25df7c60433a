// Stand-in for org.xml.sax (+ .helpers, .ext), javax.xml.parsers and javax.xml.validation: SAX over System.Xml's XmlReader, validation over System.Xml.Schema.
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;

namespace org.xml.sax
{
    public interface Attributes
    {
        string getValue(string qName);
    }

    public interface Locator
    {
        int getLineNumber();
        int getColumnNumber();
    }

    public interface ErrorHandler
    {
        void warning(SAXParseException e);
        void error(SAXParseException e);
        void fatalError(SAXParseException e);
    }

    public interface ContentHandler
    {
        void setDocumentLocator(Locator locator);
        void startDocument();
        void endDocument();
        void startPrefixMapping(string prefix, string uri);
        void startElement(string uri, string localName, string qName, Attributes atts);
        void endElement(string uri, string localName, string qName);
        void characters(char[] ch, int start, int length);
    }

    public interface XMLReader
    {
        void setContentHandler(ContentHandler handler);
        void setErrorHandler(ErrorHandler handler);
        void parse(InputSource input);
    }

    public class InputSource
    {
        internal readonly java.io.InputStream stream;
        public InputSource(java.io.InputStream byteStream) { stream = byteStream; }
    }

    public class SAXException : java.lang.Exception
    {
        public SAXException(string message) : base(message) { }
        /// <summary>The message is the own one, that of the embedded exception only when there is none.</summary>
        public SAXException(string message, java.lang.Exception e) : base(message ?? e?.getMessage(), e) { }
    }

    public class SAXNotRecognizedException : SAXException
    {
        public SAXNotRecognizedException(string message) : base(message) { }
    }

    public class SAXParseException : SAXException
    {
        readonly int line, column;

        public SAXParseException(string message, Locator locator) : this(message, locator?.getLineNumber() ?? -1, locator?.getColumnNumber() ?? -1) { }
        internal SAXParseException(string message, int line, int column) : base(message) { this.line = line; this.column = column; }

        public virtual int getLineNumber() => line;
        public virtual int getColumnNumber() => column;
    }

    /// <summary>The SAX parser over XmlReader: reports the document's events to the content handler, bad XML to fatalError and then throws it; handler exceptions pass unchanged.</summary>
    sealed class SaxReader : XMLReader, ext.Locator2, Attributes
    {
        readonly bool namespaceAware;
        readonly javax.xml.validation.Schema schema;
        ContentHandler content;
        ErrorHandler errors;
        internal XmlReader reader;
        /// <summary>
        /// This stays UTF-8 when the document declares no encoding, whatever its bytes hold. The
        /// JDK parser's getEncoding reports the detected encoding instead.
        /// </summary>
        string encoding = "UTF-8";
        readonly List<string[]> atts = new List<string[]>();

        internal SaxReader(bool namespaceAware, javax.xml.validation.Schema schema) { this.namespaceAware = namespaceAware; this.schema = schema; }

        public void setContentHandler(ContentHandler handler) => content = handler;
        public void setErrorHandler(ErrorHandler handler) => errors = handler;

        public int getLineNumber() => (reader as IXmlLineInfo)?.LineNumber ?? -1;
        public int getColumnNumber() => (reader as IXmlLineInfo)?.LinePosition ?? -1;
        public string getEncoding() => encoding;

        /// <summary>The attributes of the current element, each as {uri, localName, qName, value}.</summary>
        internal List<string[]> attributes => atts;
        public string getValue(string qName) => atts.Find(a => a[2] == qName)?[3];

        public void parse(InputSource input)
        {
            ContentHandler h = content;
            if (schema != null)
            {
                var vh = schema.newValidatorHandler();
                vh.setErrorHandler(errors);
                vh.setContentHandler(content);
                h = vh;
            }
            // The DTD is skipped and nothing external is resolved, unlike the default JDK parser,
            // which reads the DTD and resolves external entities.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null, CloseInput = false };
            try
            {
                using (reader = XmlReader.Create(input.stream.stream, settings))
                {
                    h?.setDocumentLocator(this);
                    h?.startDocument();
                    while (reader.Read())
                    {
                        switch (reader.NodeType)
                        {
                            case XmlNodeType.XmlDeclaration:
                                encoding = reader.GetAttribute("encoding") ?? encoding;
                                break;
                            case XmlNodeType.Element:
                                atts.Clear();
                                for (bool more = reader.MoveToFirstAttribute(); more; more = reader.MoveToNextAttribute())
                                {
                                    if (namespaceAware && reader.NamespaceURI == "http://www.w3.org/2000/xmlns/")
                                    {
                                        h?.startPrefixMapping(reader.Prefix.Length == 0 ? "" : reader.LocalName, reader.Value);
                                    }
                                    else atts.Add(new[] { namespaceAware ? reader.NamespaceURI : "", namespaceAware ? reader.LocalName : "", reader.Name, reader.Value });
                                }
                                reader.MoveToElement();
                                string uri = namespaceAware ? reader.NamespaceURI : "", local = namespaceAware ? reader.LocalName : "", name = reader.Name;
                                h?.startElement(uri, local, name, this);
                                if (reader.IsEmptyElement) h?.endElement(uri, local, name);
                                break;
                            case XmlNodeType.EndElement:
                                h?.endElement(namespaceAware ? reader.NamespaceURI : "", namespaceAware ? reader.LocalName : "", reader.Name);
                                break;
                            case XmlNodeType.Text:
                            case XmlNodeType.CDATA:
                            case XmlNodeType.Whitespace:
                            case XmlNodeType.SignificantWhitespace:
                                if (reader.Depth == 0) break;
                                char[] chars = reader.Value.ToCharArray();
                                h?.characters(chars, 0, chars.Length);
                                break;
                        }
                    }
                    h?.endDocument();
                }
            }
            catch (XmlException e)
            {
                var spe = new SAXParseException(e.Message, e.LineNumber, e.LinePosition);
                errors?.fatalError(spe);
                throw spe;
            }
            catch (System.IO.IOException e)
            {
                throw new java.io.IOException(e.Message);
            }
            finally
            {
                reader = null;
            }
        }
    }
}

namespace org.xml.sax.ext
{
    public interface Locator2 : Locator
    {
        /// <summary>The encoding declared by the document, else the one detected.</summary>
        string getEncoding();
    }
}

namespace org.xml.sax.helpers
{
    public class DefaultHandler : java.lang.Object, ContentHandler, ErrorHandler
    {
        public virtual void setDocumentLocator(Locator locator) { }
        public virtual void startDocument() { }
        public virtual void endDocument() { }
        public virtual void startPrefixMapping(string prefix, string uri) { }
        public virtual void startElement(string uri, string localName, string qName, Attributes atts) { }
        public virtual void endElement(string uri, string localName, string qName) { }
        public virtual void characters(char[] ch, int start, int length) { }
        public virtual void warning(SAXParseException e) { }
        public virtual void error(SAXParseException e) { }
        public virtual void fatalError(SAXParseException e) { throw e; }
    }
}

namespace javax.xml.parsers
{
    public class SAXParserFactory
    {
        bool namespaceAware;
        javax.xml.validation.Schema schema;
        SAXParserFactory() { }

        public static SAXParserFactory newInstance() => new SAXParserFactory();
        public virtual void setNamespaceAware(bool awareness) => namespaceAware = awareness;
        public virtual void setSchema(javax.xml.validation.Schema schema) => this.schema = schema;

        /// <summary>Only the two external-entity features, which this parser never loads anyway.</summary>
        public virtual void setFeature(string name, bool value)
        {
            // The value is ignored even for the two accepted names, unlike the JDK factory, which
            // recognizes many more features and applies the value given.
            if (name != "http://xml.org/sax/features/external-general-entities" && name != "http://xml.org/sax/features/external-parameter-entities")
                throw new org.xml.sax.SAXNotRecognizedException(name);
        }

        public virtual SAXParser newSAXParser() => new SAXParser(namespaceAware, schema);
    }

    public class SAXParser
    {
        readonly bool namespaceAware;
        readonly javax.xml.validation.Schema schema;
        internal SAXParser(bool namespaceAware, javax.xml.validation.Schema schema) { this.namespaceAware = namespaceAware; this.schema = schema; }

        /// <summary>A reader of its own for every call, so one parser may serve several parses.</summary>
        public virtual org.xml.sax.XMLReader getXMLReader() => new org.xml.sax.SaxReader(namespaceAware, schema);

        public virtual void reset() { }

        /// <summary>
        /// A null stream fails with a .NET NullReferenceException when SaxReader.parse reads
        /// input.stream.stream, unlike the JDK, which throws IllegalArgumentException up front.
        /// </summary>
        public virtual void parse(java.io.InputStream @is, org.xml.sax.helpers.DefaultHandler dh)
        {
            var r = getXMLReader();
            r.setContentHandler(dh);
            r.setErrorHandler(dh);
            r.parse(new org.xml.sax.InputSource(@is));
        }
    }
}

namespace javax.xml.validation
{
    public class SchemaFactory
    {
        SchemaFactory() { }

        public static SchemaFactory newInstance(string schemaLanguage)
        {
            if (schemaLanguage != "http://www.w3.org/2001/XMLSchema") throw new java.lang.IllegalArgumentException("No SchemaFactory for " + schemaLanguage);
            return new SchemaFactory();
        }

        /// <summary>Reads and compiles the XSD; its includes and imports resolve against its folder. Errors are SAXParseExceptions.</summary>
        public virtual Schema newSchema(java.io.File schema)
        {
            var set = new XmlSchemaSet { XmlResolver = new XmlUrlResolver() };
            try
            {
                using (var r = XmlReader.Create(System.IO.Path.GetFullPath(schema.local), new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                    set.Add(null, r);
                set.Compile();
            }
            catch (XmlSchemaException e) { throw new org.xml.sax.SAXParseException(e.Message, e.LineNumber, e.LinePosition); }
            catch (XmlException e) { throw new org.xml.sax.SAXParseException(e.Message, e.LineNumber, e.LinePosition); }
            catch (System.IO.IOException e) { throw new org.xml.sax.SAXParseException(e.Message, -1, -1); }
            return new Schema(set);
        }
    }

    public class Schema
    {
        internal readonly XmlSchemaSet set;
        internal Schema(XmlSchemaSet set) { this.set = set; }

        public virtual ValidatorHandler newValidatorHandler() => new ValidatorHandler(set);
    }

    /// <summary>Validates the SAX events it gets against the schema, reports the problems to its error handler (throws them when it has none) and passes every event on.</summary>
    public class ValidatorHandler : org.xml.sax.ContentHandler
    {
        const string Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        readonly XmlSchemaSet set;
        org.xml.sax.ContentHandler next;
        org.xml.sax.ErrorHandler errors;
        org.xml.sax.Locator locator;
        XmlSchemaValidator validator;
        readonly XmlNamespaceManager namespaces = new XmlNamespaceManager(new NameTable());
        bool scopeOpen;

        internal ValidatorHandler(XmlSchemaSet set) { this.set = set; }

        public virtual void setErrorHandler(org.xml.sax.ErrorHandler errorHandler) => errors = errorHandler;
        public virtual void setContentHandler(org.xml.sax.ContentHandler receiver) => next = receiver;

        public void setDocumentLocator(org.xml.sax.Locator locator)
        {
            this.locator = locator;
            next?.setDocumentLocator(locator);
        }

        public void startDocument()
        {
            validator = new XmlSchemaValidator(namespaces.NameTable, set, namespaces, XmlSchemaValidationFlags.ProcessIdentityConstraints | XmlSchemaValidationFlags.AllowXmlAttributes);
            if (locator is org.xml.sax.SaxReader r) validator.LineInfoProvider = r.reader as IXmlLineInfo;
            validator.ValidationEventHandler += report;
            validator.Initialize();
            next?.startDocument();
        }

        void report(object sender, ValidationEventArgs e)
        {
            var spe = new org.xml.sax.SAXParseException(e.Message, locator);
            // Without an error handler, warnings are thrown as well. The JDK ValidatorHandler in
            // that case ignores warnings and throws only errors.
            if (errors == null) throw spe;
            if (e.Severity == XmlSeverityType.Warning) errors.warning(spe); else errors.error(spe);
        }

        public void endDocument()
        {
            validator.EndValidation();
            next?.endDocument();
        }

        public void startPrefixMapping(string prefix, string uri)
        {
            if (!scopeOpen) { namespaces.PushScope(); scopeOpen = true; }
            namespaces.AddNamespace(prefix, uri);
            next?.startPrefixMapping(prefix, uri);
        }

        public void startElement(string uri, string localName, string qName, org.xml.sax.Attributes atts)
        {
            if (!scopeOpen) namespaces.PushScope();
            scopeOpen = false;
            // Attributes that do not come from a SaxReader are treated as none, so neither they
            // nor their xsi values are validated, unlike the JDK, which validates any Attributes
            // object.
            var list = (atts as org.xml.sax.SaxReader)?.attributes ?? new List<string[]>();
            string xsi(string name) => list.Find(a => a[0] == Xsi && a[1] == name)?[3];
            validator.ValidateElement(localName, uri, null, xsi("type"), xsi("nil"), xsi("schemaLocation"), xsi("noNamespaceSchemaLocation"));
            foreach (var a in list) validator.ValidateAttribute(a[1], a[0], a[3], null);
            validator.ValidateEndOfAttributes(null);
            next?.startElement(uri, localName, qName, atts);
        }

        public void endElement(string uri, string localName, string qName)
        {
            validator.ValidateEndElement(null);
            namespaces.PopScope();
            next?.endElement(uri, localName, qName);
        }

        public void characters(char[] ch, int start, int length)
        {
            string text = new string(ch, start, length);
            if (text.Trim(' ', '\t', '\r', '\n').Length == 0) validator.ValidateWhitespace(text); else validator.ValidateText(text);
            next?.characters(ch, start, length);
        }
    }
}
