/*
 * Holds a form's payer and reporting-period values as plain strings, set once by the constructor
 * and read through getters.
 */
namespace com.rennefen.mns.formatchecker.doc
{
    /// <summary>Плательщик и отчетный период одной формы файла.</summary>
    public class SimpleMNSPayer : java.lang.Object
    {
        /// <summary>
        /// Any field may be null. MNSForm2xxChecker passes its getReqValue results straight in, and
        /// MNSConditionJSHelper shows that getReqValue can return null.
        /// </summary>
        protected internal string inn, kpp, knd, version, periodCode, periodType, periodYear;

        /// <summary>
        /// All seven arguments are strings, so passing them in the wrong order (for example
        /// swapping periodType and periodYear) is not caught by the compiler.
        /// </summary>
        public SimpleMNSPayer(string inn, string kpp, string knd, string version, string periodCode, string periodType, string periodYear)
        {
            this.inn = inn;
            this.kpp = kpp;
            this.knd = knd;
            this.version = version;
            this.periodCode = periodCode;
            this.periodType = periodType;
            this.periodYear = periodYear;
        }

        public virtual string getInn() { return inn; }
        public virtual string getKpp() { return kpp; }
        public virtual string getKnd() { return knd; }
        public virtual string getVersion() { return version; }
        public virtual string getPeriodCode() { return periodCode; }
        public virtual string getPeriodType() { return periodType; }
        public virtual string getPeriodYear() { return periodYear; }
    }
}
