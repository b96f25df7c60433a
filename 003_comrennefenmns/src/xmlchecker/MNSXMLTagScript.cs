namespace com.rennefen.mns.xmlchecker
{
    /// <summary>
    /// Compiled scripts of one tag: run at its start tag and at its end tag (either may be null).
    /// lookUpMoreScripts asks the checker to run the full-path script of the tag as well.
    /// </summary>
    public class MNSXMLTagScript : java.lang.Object
    {
        protected internal org.mozilla.javascript.Script onTagBeginScript;
        protected internal org.mozilla.javascript.Script onTagEndScript;
        protected internal bool lookUpMoreScripts;

        public MNSXMLTagScript(org.mozilla.javascript.Script onTagBeginScript, org.mozilla.javascript.Script onTagEndScript, bool lookUpMoreScripts)
        {
            this.onTagBeginScript = onTagBeginScript;
            this.onTagEndScript = onTagEndScript;
            this.lookUpMoreScripts = lookUpMoreScripts;
        }

        public virtual org.mozilla.javascript.Script getOnTagBeginScript()
        {
            return onTagBeginScript;
        }

        public virtual org.mozilla.javascript.Script getOnTagEndScript()
        {
            return onTagEndScript;
        }

        public virtual bool isLookUpMoreScripts()
        {
            return lookUpMoreScripts;
        }
    }
}
