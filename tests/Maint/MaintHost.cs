using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Courier.NET.DB;

namespace Tests.Maint
{
    /// <summary>The CourierHost driver with the maintenance plug-ins' store, message boxes and records.</summary>
    class MaintHost : CourierHostDriver
    {
        /// <summary>Removes the store (courier6.sdf, backup, config) so the next command starts afresh.</summary>
        public static void Reset() { DeleteStore("backup", "config"); }

        /// <summary>Answers a message box (Mono's is a form) with the button whose text is given, returning its text.</summary>
        public static Action<Form> Answer(string button, List<string> texts)
        {
            return f =>
            {
                foreach (Control c in f.Controls) if (!(c is Button)) texts.Add(c.Text);
                texts.Add(f.Text + ":" + MessageText(f));
                foreach (Control c in f.Controls) if (c is Button && c.Text.Replace("&", "") == button) { ((Button)c).PerformClick(); return; }
                throw new Exception("no button " + button + " in " + f.Text);
            };
        }

        static string MessageText(Form f)
        {
            System.Reflection.FieldInfo fi = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            return fi == null ? "" : (string)fi.GetValue(f);
        }

        /// <summary>Rows of a table, read through the host's own records.</summary>
        public static List<T> Rows<T>(string where = null) where T : AGenericDBRecord
        {
            return With(e => AGenericDBRecord.getAll<T>(where, null));
        }

        public static int AddAbonent(string name, string code, string type) { return With(e => AddAbonent(e, name, code, "", type, false)); }
    }
}
