/*
 * Column plugin that shows each document's state as Russian text from a static dictionary, which
 * is filled once per process. States not in the dictionary are shown as they are.
 */
using System;
using System.Collections.Generic;
using MelveLin.engine;
using Courier.NET.DB;

namespace CourierPluginSoedReport
{
    [ColumnPlugin]
    public class VerboseDocStatePlugin : AbstractColumnPlugin
    {
        protected static Dictionary<String, String> states = new Dictionary<String, String>();
        protected static bool initialized = false;

        public override void init()
        {
            // Without this flag, a second init would call Add again on the same keys and throw.
            if (initialized)
                return;
            initialized = true;
            states.Add("ANSWERED", "Получен ответ");
            states.Add("CHECKED", "Прошел ФЛК");
            states.Add("CRYPTED", "Зашифрован");
            states.Add("DELETED", "Удален");
            states.Add("DRAFT", "Черновик (не прошел ФЛК)");
            states.Add("PROCESSED", "Обработан");
            states.Add("RECEIVED", "Получен");
            states.Add("SENT", "Отправлен");
            states.Add("SIGNED", "Подписан");
            states.Add("SIGNING", "Зафиксирован (частично подписан)");
        }

		protected static String verboseState(String val)
		{
			try
			{
				String res = null;
				// An unknown state returns the raw value. A null state throws here, is caught, and
				// comes back as null.
				if (!states.TryGetValue(val, out res))
					res = val;
				return res;
			}
			catch (Exception)
			{
				return val;
			}
		}

		public override String formatLine(object val, IGenericArmDocument doc)
		{
			// The column value val is ignored; only the document's state is shown.
			return verboseState(doc.state);
		}
    }
}
