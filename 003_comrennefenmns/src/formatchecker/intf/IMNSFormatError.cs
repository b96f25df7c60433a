namespace com.rennefen.mns.formatchecker.intf
{
    /// <summary>Ошибка проверки файла формата ФНС.</summary>
    public interface IMNSFormatError
    {
    }
}
