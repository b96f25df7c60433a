/*
 * Implements the SAX ErrorHandler with empty warning, error and fatalError callbacks, so parse
 * problems reported to it are not recorded.
 */
using org.xml.sax;

namespace com.rennefen.mns.xmlchecker
{
    public class MNSXMLErrorHandler : ErrorHandler
    {
        public virtual void warning(SAXParseException exception)
        {
        }

        public virtual void error(SAXParseException exception)
        {
        }

        public virtual void fatalError(SAXParseException exception)
        {
        }
    }
}
