/*
 * Contract for a condition or control script run in a Rhino context and scope. Simple scripts are
 * evaluated to a string or a boolean; complex ones are run without a return value.
 */
namespace com.rennefen.mns.formatchecker.intf
{
    /// <summary>Скрипт условия или контроля из описания формы.</summary>
    public interface IMNSConditionScript
    {
        string getCondition();
        bool isComplex();
        void runComplexScript(org.mozilla.javascript.Context cx, org.mozilla.javascript.Scriptable scope);
        string evaluateString(org.mozilla.javascript.Context cx, org.mozilla.javascript.Scriptable scope);
        bool evaluateCondition(org.mozilla.javascript.Context cx, org.mozilla.javascript.Scriptable scope);
    }
}
