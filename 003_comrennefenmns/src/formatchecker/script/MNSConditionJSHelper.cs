namespace com.rennefen.mns.formatchecker.script
{
    /// <summary>
    /// Объект jsHelper для скриптов условий и контролей описания формы: доступ к реквизитам
    /// проверяемой формы и журналу ее ошибок.
    /// </summary>
    public class MNSConditionJSHelper : org.mozilla.javascript.ScriptableObject
    {
        protected internal GenericMNSFormChecker form;

        public MNSConditionJSHelper()
        {
        }

        public virtual void jsConstructor(object form)
        {
            this.form = (GenericMNSFormChecker)form;
        }

        public override string getClassName()
        {
            return "MNSConditionJSHelper";
        }

        /// <summary>Значение реквизита формы или заголовка; "" если реквизита нет.</summary>
        public virtual string jsFunction_getReqValue(string reqName)
        {
            string res = form.getReqValue(reqName);
            return res == null ? "" : res;
        }

        public virtual void jsFunction_logError(string err)
        {
            form.logError(err);
        }
    }
}
