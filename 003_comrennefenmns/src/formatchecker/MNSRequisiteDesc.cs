namespace com.rennefen.mns.formatchecker
{
    /// <summary>Реквизит блока: тип обязательности (0 - обязателен, 1 - может быть пустым, 2 - может отсутствовать, 3 - по условию), маска, справочник.</summary>
    public class MNSRequisiteDesc : java.lang.Object
    {
        protected internal string name, mask, lov;
        protected internal int type;

        public MNSRequisiteDesc(string name, int type, string mask, string lov)
        {
            this.name = name;
            this.type = type;
            this.mask = mask;
            this.lov = lov;
        }
    }
}
