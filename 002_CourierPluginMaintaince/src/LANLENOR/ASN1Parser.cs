/*
 * Splits a distinguished-name string into a name-to-value dictionary. parse first hides doubled
 * quotes, then turns commas outside quoted spans into tabs so only those act as separators. It
 * then splits the pairs and passes each value through unescape, which restores the hidden quotes
 * and strips surrounding quotes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CourierPluginMaintaince.LANLENOR;

namespace CourierPluginMaintaince.LANLENOR
{
    /// <summary>
    /// Синтаксический анализатор ответа удостоверяющего центра (разбор строки DN и формирование хэшмапы)
    /// </summary>
    public class ASN1Parser
    {
        // В строке запроса двойную кавычку нужно заменить на двойную двойную кавычку
        // В строке результата наоборот

        private static string unescape(string s)
        {
            s = s.Replace('\u0007', '"');
            if (s.Length > 2)
            {
                if (s[0] == '"')
                {
                    s = s.Substring(1, s.Length - 2);
                }
            }
            return s;
        }


        public static Dictionary<string, string> parse(string rawinfo)
        {
            Dictionary<string, string> info = new Dictionary<string, string>();

            // Doubled quotes become BEL characters so the quote toggle below sees only real
            // delimiters; unescape turns each one back into a single quote.
            rawinfo = rawinfo.Replace("\"\"", "\u0007");

            bool cmode = false;
            StringBuilder sb = new StringBuilder(rawinfo);
            for (int i = 0; i < sb.Length; i++)
            {
                char ch = sb[i];
                if (ch == '\"')
                {
                    cmode = !cmode;
                }
                else
                {
                    if (!cmode)
                    {
                        if (ch == ',')
                        {
                            sb[i] = '\t';
                        }
                    }
                }
            }
            rawinfo = sb.ToString();

            // Example: CN="Smith, J",O=Org becomes CN="Smith, J", a tab, then O=Org, giving CN as
            // Smith, J and O as Org.
            foreach (string set in rawinfo.Split('\t', '\0'))
            {
                int p = set.IndexOf('=');
                // Pairs with no '=', an empty name or an empty value are skipped silently.
                if (p <= 0 || p == set.Length - 1)
                {
                    continue;
                }
                else
                {
                    string name = set.Substring(0, p).Trim();
                    string val = unescape(set.Substring(p + 1)).Trim();
                    // A repeated field name makes the whole parse fail instead of keeping one
                    // value.
                    if (info.ContainsKey(name))
                    {
                        throw new Exception("Поле " + name + " содержится в DN более одного раза!");
                    }
                    info.Add(name, val);
                }
            }

            return info;
        }
    }
}
