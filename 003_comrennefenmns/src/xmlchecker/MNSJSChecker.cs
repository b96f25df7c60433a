using org.xml.sax;

namespace com.rennefen.mns.xmlchecker
{
    /// <summary>
    /// Script object bound as "jsChecker" in the scope of the tag scripts: reads the current tag
    /// through its MNSXMLScriptChecker and logs at the parser's current position.
    /// </summary>
    public class MNSJSChecker : org.mozilla.javascript.ScriptableObject
    {
        protected internal MNSXMLScriptChecker scriptChecker;

        public MNSJSChecker()
        {
        }

        public virtual void jsConstructor(object scriptChecker)
        {
            this.scriptChecker = (MNSXMLScriptChecker)scriptChecker;
        }

        public override string getClassName()
        {
            return "MNSJSChecker";
        }

        public virtual string jsFunction_getAttrValueSafe(string name)
        {
            return scriptChecker.getAttrValueSafe(name);
        }

        public virtual void jsFunction_logError(string msg)
        {
            Locator locator = scriptChecker.getLocator();
            scriptChecker.getLogger().logError(locator.getLineNumber(), locator.getColumnNumber(), msg);
        }
    }
}
