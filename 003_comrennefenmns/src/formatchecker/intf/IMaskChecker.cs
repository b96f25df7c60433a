namespace com.rennefen.mns.formatchecker.intf
{
    /// <summary>Проверка значения по маске: null - значение верно, иначе текст ошибки.</summary>
    public interface IMaskChecker
    {
        string checkValue(string value);
    }
}
