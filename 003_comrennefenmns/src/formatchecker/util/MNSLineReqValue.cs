/*
 * Pairs a requisite name and value with the line number where it was read, so later checks can
 * report that line.
 */
namespace com.rennefen.mns.formatchecker.util
{
    /// <summary>Значение реквизита с номером строки, где оно встретилось.</summary>
    public class MNSLineReqValue : java.lang.Object
    {
        protected internal int lineNum;
        protected internal string reqName, value;

        public MNSLineReqValue(int lineNum, string reqName, string value)
        {
            this.lineNum = lineNum;
            this.reqName = reqName;
            this.value = value;
        }
    }
}
