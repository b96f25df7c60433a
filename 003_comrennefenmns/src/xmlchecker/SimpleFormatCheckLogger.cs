/*
 * Collects every message of an XML check as an MNSFormatError whose code names the logging method
 * ("ERROR", "WARNING", "FATAL" or "SYSTEM"), in the order logged, and hands the list out through
 * getErrors.
 */
using com.rennefen.mns.formatchecker;
using IKVM.Attributes;
using java.util;

namespace com.rennefen.mns.xmlchecker
{
    /// <summary>
    /// Keeps every message of an XML check as an MNSFormatError, in the order logged; fatal and
    /// system errors are marked critical.
    /// </summary>
    public class SimpleFormatCheckLogger : java.lang.Object, MNSXMLCheckerLoggerIntf
    {
        [Signature("Ljava/util/List<Lcom/rennefen/mns/formatchecker/MNSFormatError;>;")]
        protected internal List errors = new ArrayList();

        public virtual void logError(int line, int col, string msg)
        {
            // The first MNSFormatError argument is left empty for every kind of message this
            // logger records.
            errors.add(new MNSFormatError("", "ERROR", msg, line, col));
        }

        public virtual void logWarning(int line, int col, string msg)
        {
            errors.add(new MNSFormatError("", "WARNING", msg, line, col));
        }

        public virtual void logFatalError(int line, int col, string msg)
        {
            MNSFormatError error = new MNSFormatError("", "FATAL", msg, line, col);
            error.setCritical(true);
            errors.add(error);
        }

        public virtual void logSystemError(string msg)
        {
            MNSFormatError error = new MNSFormatError("", "SYSTEM", msg, 0, 0);
            error.setCritical(true);
            errors.add(error);
        }

        public virtual List getErrors()
        {
            // Returns the field itself, not a copy, so the caller sees messages logged later, and
            // any change the caller makes to the list changes this logger's list.
            return errors;
        }
    }
}
