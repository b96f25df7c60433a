using com.rennefen.mns.formatchecker.util;

namespace com.rennefen.mns.formatchecker.doc
{
    /// <summary>Сводка по проверенному файлу: реквизиты заголовка файла и плательщики по формам.</summary>
    public class SimpleMNSFileInfo : java.lang.Object
    {
        protected internal CaseInsensitiveHashMap fileHeaderInfo;
        protected internal java.util.List payers = new java.util.ArrayList();

        public SimpleMNSFileInfo(CaseInsensitiveHashMap fileHeaderInfo)
        {
            this.fileHeaderInfo = fileHeaderInfo;
        }

        /// <summary>Список SimpleMNSPayer, по одному на форму</summary>
        public virtual java.util.List getPayers()
        {
            return payers;
        }
    }
}
