/*
 * Holds one check result: requisite name, error code, message, line and column, plus a critical
 * flag that starts false. The four-argument constructor delegates with column 0. scalarError wraps
 * a single error, marked critical, in a one-element list, so it can be returned wherever a list of
 * errors is expected.
 */
using com.rennefen.mns.formatchecker.intf;

namespace com.rennefen.mns.formatchecker
{
    /// <summary>Ошибка проверки: реквизит ("" - нет), код, текст, строка (0 - файл в целом) и колонка.</summary>
    public class MNSFormatError : java.lang.Object, IMNSFormatError
    {
        protected internal string reqName, errorCode, message;
        protected internal int lineNum, colNum;
        /// <summary>
        /// Changed only through setCritical; scalarError is the one place in this file that sets it
        /// to true.
        /// </summary>
        protected internal bool critical = false;

        /// <summary>
        /// Passes colNum 0, so errors built with this overload report no column.
        /// </summary>
        public MNSFormatError(string reqName, string errorCode, string message, int lineNum) : this(reqName, errorCode, message, lineNum, 0)
        {
        }

        public MNSFormatError(string reqName, string errorCode, string message, int lineNum, int colNum)
        {
            this.reqName = reqName;
            this.errorCode = errorCode;
            this.message = message;
            this.lineNum = lineNum;
            this.colNum = colNum;
        }

        /// <summary>Список из одной критической ошибки, останавливающей проверку файла.</summary>
        [IKVM.Attributes.Signature("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;I)Ljava/util/List<Lcom/rennefen/mns/formatchecker/intf/IMNSFormatError;>;")]
        public static java.util.List scalarError(string reqName, string errorCode, string message, int lineNum)
        {
            MNSFormatError err = new MNSFormatError(reqName, errorCode, message, lineNum);
            err.setCritical(true);
            // Capacity 1 matches the single error added on the next line.
            java.util.List list = new java.util.ArrayList(1);
            list.add(err);
            return list;
        }

        public virtual void setCritical(bool critical) { this.critical = critical; }
        public virtual bool isCritical() { return critical; }
        public virtual string getReqName() { return reqName; }
        public virtual string getErrorCode() { return errorCode; }
        public virtual string getMessage() { return message; }
        public virtual int getLineNum() { return lineNum; }
        public virtual int getColNum() { return colNum; }
    }
}
