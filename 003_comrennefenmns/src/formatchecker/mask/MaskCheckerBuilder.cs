using System.Text.RegularExpressions;
using com.rennefen.mns.formatchecker.intf;
using com.rennefen.mns.formatchecker.util;

namespace com.rennefen.mns.formatchecker.mask
{
    /// <summary>
    /// Строит чекеры значений по маскам описаний: T(n) - текст до n символов, T2(n) - часть ФИО до n
    /// символов (может быть пустой), N(n) - до n цифр, N(n.m) - число с не более чем n-m цифрами целой и
    /// m дробной части, K(n) - код ровно из n букв и цифр, I1(n) - идентификатор до n символов
    /// (буквы, цифры, _ - .). Маска из нескольких частей через запятую проверяет значение, разбитое
    /// по запятым на столько же частей.
    /// </summary>
    public class MaskCheckerBuilder : java.lang.Object
    {
        protected internal static Regex part = new Regex(@"^(T2|T|N|K|I1)\((\d+)(?:\.(\d+))?\)$");

        public static string trimMask(string mask)
        {
            return mask == null ? "" : mask.Trim();
        }

        public static IMaskChecker build(string mask)
        {
            string[] parts = mask.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                Match m = part.Match(parts[i].Trim());
                if (!m.Success || (m.Groups[3].Success && m.Groups[1].Value != "N"))
                    throw new InvalidFormatException("неизвестная маска '" + mask + "'");
                string n = m.Groups[2].Value, f = m.Groups[3].Value;
                switch (m.Groups[1].Value)
                {
                    case "T": parts[i] = @"[^\r\n]{1," + n + "}"; break;
                    case "T2": parts[i] = @"[^,\r\n]{0," + n + "}"; break;
                    case "K": parts[i] = @"[\p{L}\d]{" + n + "}"; break;
                    case "I1": parts[i] = @"[\p{L}\d_.\-]{1," + n + "}"; break;
                    default:
                        int len = int.Parse(n), frac = f.Length == 0 ? 0 : int.Parse(f);
                        parts[i] = frac == 0 ? @"\d{1," + len + "}" : @"\d{1," + (len - frac) + @"}(\.\d{1," + frac + "})?";
                        break;
                }
            }
            return new MaskChecker(mask, new Regex("^" + string.Join(",", parts) + "$"), parts.Length);
        }

        protected internal class MaskChecker : java.lang.Object, IMaskChecker
        {
            protected internal string mask;
            protected internal Regex regex;
            protected internal int parts;

            public MaskChecker(string mask, Regex regex, int parts)
            {
                this.mask = mask;
                this.regex = regex;
                this.parts = parts;
            }

            public virtual string checkValue(string value)
            {
                // недостающие последние части значения из нескольких частей считаются пустыми
                string v = value;
                for (int n = value.Split(',').Length; n < parts; n++)
                    v += ",";
                return regex.IsMatch(v) ? null : "значение '" + value + "' не соответствует маске " + mask;
            }
        }
    }
}
