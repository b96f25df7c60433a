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

        public virtual string jsFunction_getAttrValue(string name)
        {
            return scriptChecker.getAttrValue(name);
        }

        public virtual string jsFunction_getAttrValueSafe(string name)
        {
            return scriptChecker.getAttrValueSafe(name);
        }

        public virtual string jsFunction_getTagValue()
        {
            return scriptChecker.getTagValue();
        }

        public virtual string jsFunction_getCurrentFullPath()
        {
            return scriptChecker.getCurrentFullPath();
        }

        public virtual void jsFunction_logError(string msg)
        {
            Locator locator = scriptChecker.getLocator();
            scriptChecker.getLogger().logError(locator.getLineNumber(), locator.getColumnNumber(), msg);
        }

        public virtual void jsFunction_logWarning(string msg)
        {
            Locator locator = scriptChecker.getLocator();
            scriptChecker.getLogger().logWarning(locator.getLineNumber(), locator.getColumnNumber(), msg);
        }

        /// <summary>
        /// True when the value is in the list file lovName.lov of the description folder; false
        /// also when the list cannot be loaded (the loader logs that).
        /// </summary>
        public virtual bool jsFunction_inLOV(string lovName, string value)
        {
            string folder = scriptChecker.getXmlFile().getMnsFormatCache().getXsdFolder() + "/";
            java.util.Set lov = MNSXMLScriptChecker.loadGlobalLOV(lovName, folder, scriptChecker.getLogger());
            return lov != null && lov.contains(value);
        }
    }
}
