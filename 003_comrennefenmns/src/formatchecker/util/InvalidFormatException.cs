namespace com.rennefen.mns.formatchecker.util
{
    /// <summary>Ошибка в описании формата или маске.</summary>
    public class InvalidFormatException : java.lang.Exception
    {
        public InvalidFormatException(string message) : base(message)
        {
        }
    }
}
