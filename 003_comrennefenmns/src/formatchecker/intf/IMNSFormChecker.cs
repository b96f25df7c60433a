namespace com.rennefen.mns.formatchecker.intf
{
    /// <summary>Чекер одной формы (документа) в файле.</summary>
    public interface IMNSFormChecker
    {
    }
}
