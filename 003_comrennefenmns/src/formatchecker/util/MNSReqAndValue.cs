/*
 * Parses one block line into a name and a value, once, in the constructor.
 */
namespace com.rennefen.mns.formatchecker.util
{
    /// <summary>Строка "имя:значение"; без двоеточия вся строка - имя, значение пустое.</summary>
    public class MNSReqAndValue : java.lang.Object
    {
        protected internal string name, value;

        public MNSReqAndValue(string line)
        {
            // Splits at the first colon only: 'A:b:c' gives name 'A' and value 'b:c', and ':x'
            // gives an empty name.
            int i = line.IndexOf(':');
            name = i < 0 ? line : line.Substring(0, i);
            value = i < 0 ? "" : line.Substring(i + 1);
        }

        public virtual string getName()
        {
            return name;
        }

        public virtual string getValue()
        {
            return value;
        }
    }
}
