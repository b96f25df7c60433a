namespace com.rennefen.mns.formatchecker.intf
{
    /// <summary>Чекер файла определенной версии формата.</summary>
    public interface IMNSBasicFormatChecker
    {
    }
}
