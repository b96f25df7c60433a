namespace com.rennefen.mns.formatchecker.intf
{
    /// <summary>Файловый чекер: кэш описаний форматов и контекст скриптов условий.</summary>
    public interface IMNSFormatChecker
    {
        MNSFormatCache getSchemaCache();
        org.mozilla.javascript.Context getJsContext();
        org.mozilla.javascript.Scriptable getJsScope();
        string getxDescFolder();
    }
}
