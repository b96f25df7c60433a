namespace com.rennefen.mns.formatchecker.intf
{
    /// <summary>Ошибка проверки файла формата ФНС.</summary>
    public interface IMNSFormatError
    {
        string getReqName();
        string getErrorCode();
        string getMessage();
        int getLineNum();
        int getColNum();
        bool isCritical();
    }
}
