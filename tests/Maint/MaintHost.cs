using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Courier.NET.DB;
using Courier.NET.engine;
using MelveLin.GUI;

namespace Tests.Maint
{
    /// <summary>Runs one CourierHost command in the test folder and answers the windows it opens, in order.</summary>
    static class MaintHost
    {
        public static string Dir { get { return AppDomain.CurrentDomain.BaseDirectory; } }

        /// <summary>Removes the store (courier6.sdf, backup, config) so the next command starts afresh.</summary>
        public static void Reset()
        {
            File.Delete(Path.Combine(Dir, "courier6.sdf"));
            foreach (string d in new[] { "backup", "config" })
                if (Directory.Exists(Path.Combine(Dir, d))) Directory.Delete(Path.Combine(Dir, d), true);
        }

        /// <summary>
        /// Each answer gets the next new window that comes on top (a plug-in form, a message box, a file dialog), in
        /// order; a window gets one answer only. Returns what the host printed.
        /// </summary>
        public static string Run(string[] args, params Action<Form>[] answers)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            HashSet<Form> seen = new HashSet<Form>();
            List<string> extra = new List<string>();
            Form candidate = null;
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            Timer timer = new Timer { Interval = 100 };
            // a window is answered once it has stayed on top for two ticks, so a form that opens a dialog
            // from its Shown event is answered after that dialog
            timer.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Count > 0 ? Application.OpenForms[Application.OpenForms.Count - 1] : null;
                if (watch.Elapsed.TotalSeconds > 60 && top != null)
                {
                    // a window the answers left open: close it rather than hang
                    extra.Add("timeout: " + top.Text);
                    top.BeginInvoke((Action)top.Close);
                    return;
                }
                if (top == null || top is GenericArmGUI || !top.Visible || seen.Contains(top) || top != candidate)
                {
                    candidate = top;
                    return;
                }
                seen.Add(top);
                if (queue.Count > 0) top.BeginInvoke(queue.Dequeue(), top);
                else { extra.Add(top.Text); top.BeginInvoke((Action)top.Close); }
            };
            timer.Start();
            StringWriter output = new StringWriter();
            try { CourierHost.Program.Run(args, output); }
            finally { timer.Dispose(); }
            if (queue.Count > 0 || extra.Count > 0)
                throw new Exception(queue.Count + " windows did not come, unexpected: " + string.Join(", ", extra) + "; output: " + output);
            return output.ToString();
        }

        public static T Ctl<T>(Form f, string name) where T : Control { return (T)f.Controls.Find(name, true)[0]; }

        public static void Click(Form f, string name) { Ctl<Button>(f, name).PerformClick(); }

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

        /// <summary>Answers Mono's file dialog with the given file, or cancels it when file is null.</summary>
        public static Action<Form> OpenFile(string file)
        {
            return f =>
            {
                if (file == null) { f.DialogResult = DialogResult.Cancel; return; }
                foreach (ComboBox c in All<ComboBox>(f)) if (c.DropDownStyle == ComboBoxStyle.DropDown) c.Text = file;
                ((Button)f.AcceptButton).PerformClick();
            };
        }

        public static List<T> All<T>(Control parent) where T : Control
        {
            List<T> res = new List<T>();
            foreach (Control c in parent.Controls)
            {
                if (c is T) res.Add((T)c);
                res.AddRange(All<T>(c));
            }
            return res;
        }

        /// <summary>Rows of a table, read through the host's own records.</summary>
        public static List<T> Rows<T>(string where = null) where T : AGenericDBRecord
        {
            CourierEngine engine = new CourierEngine();
            try { return AGenericDBRecord.getAll<T>(where, null); }
            finally { engine.close(); }
        }

        public static int AddAbonent(string name, string code, string type)
        {
            CourierEngine engine = new CourierEngine();
            try
            {
                CourierAbonent abn = new CourierAbonent(engine.getDBConnection()) { Name = name, code = code, type = type, email = "" };
                abn.insert();
                return abn.Id;
            }
            finally { engine.close(); }
        }
    }
}
