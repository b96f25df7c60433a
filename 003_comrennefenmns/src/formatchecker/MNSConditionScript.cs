using org.mozilla.javascript;
using com.rennefen.mns.formatchecker.intf;

namespace com.rennefen.mns.formatchecker
{
    /// <summary>
    /// Скрипт из описания формы, исполняемый в общей области, где определен jsHelper. Условие
    /// реквизита дает true/false; контроль дает "" (верно) или текст ошибки; сложный контроль
    /// сообщает об ошибках сам через jsHelper.logError.
    /// </summary>
    public class MNSConditionScript : java.lang.Object, IMNSConditionScript
    {
        protected internal string condition;
        protected internal bool complex;

        public MNSConditionScript(string condition, bool complex)
        {
            this.condition = condition;
            this.complex = complex;
        }

        public virtual string getCondition()
        {
            return condition;
        }

        public virtual bool isComplex()
        {
            return complex;
        }

        public virtual void runComplexScript(Context cx, Scriptable scope)
        {
            cx.evaluateString(scope, condition, "script", 1, null);
        }

        public virtual string evaluateString(Context cx, Scriptable scope)
        {
            object res = cx.evaluateString(scope, condition, "script", 1, null);
            return res == null || res is Undefined ? "" : Context.toString(res);
        }

        public virtual bool evaluateCondition(Context cx, Scriptable scope)
        {
            return Context.toBoolean(cx.evaluateString(scope, condition, "condition", 1, null));
        }
    }
}
