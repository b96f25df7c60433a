namespace com.rennefen.mns.formatchecker.util
{
    /// <summary>HashMap со строковыми ключами, сравниваемыми без учета регистра; ключ хранится в написании первой записи.</summary>
    [IKVM.Attributes.Signature("<V:Ljava/lang/Object;>Ljava/util/HashMap<Ljava/lang/String;TV;>;")]
    public class CaseInsensitiveHashMap : java.util.HashMap
    {
        /// <summary>ключ в верхнем регистре - ключ, под которым лежит значение</summary>
        protected internal java.util.HashMap keys = new java.util.HashMap();

        public CaseInsensitiveHashMap()
        {
        }

        protected internal static object norm(object key)
        {
            string s = key as string;
            return s == null ? key : s.ToUpperInvariant();
        }

        public override object get(object key)
        {
            object k = keys.get(norm(key));
            return k == null ? null : base.get(k);
        }

        public override object put(object key, object value)
        {
            object k = keys.get(norm(key));
            if (k == null)
            {
                k = key;
                keys.put(norm(key), key);
            }
            return base.put(k, value);
        }
    }
}
