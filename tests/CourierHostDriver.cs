using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Courier.NET.DB;
using Courier.NET.engine;
using MelveLin.GUI;

namespace Tests
{
    /// <summary>Runs one CourierHost command in the test folder and answers the windows it opens, in order.</summary>
    class CourierHostDriver
    {
        public static string Dir { get { return AppDomain.CurrentDomain.BaseDirectory; } }

        /// <summary>Removes the store (courier6.sdf) and the given folders so the next command starts afresh.</summary>
        protected static void DeleteStore(params string[] dirs)
        {
            File.Delete(Path.Combine(Dir, "courier6.sdf"));
            foreach (string d in dirs)
                if (Directory.Exists(Path.Combine(Dir, d))) Directory.Delete(Path.Combine(Dir, d), true);
        }

        /// <summary>
        /// Each answer gets the next window that comes on top (a plug-in form, a message box, a file dialog), in
        /// order; a window gets one answer, a form shown again counts anew; a window with no answer left fails the
        /// run. Returns what the host printed.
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
                if (top == null || top is GenericArmGUI || !top.Visible || seen.Contains(top)) { candidate = null; return; }
                if (top != candidate) { candidate = top; return; }
                seen.Add(top);
                top.VisibleChanged += (s2, e2) => { if (!top.Visible) seen.Remove(top); };
                if (queue.Count > 0) top.BeginInvoke(queue.Dequeue(), top);
                else { extra.Add(top.Text); top.BeginInvoke((Action)top.Close); }
            };
            timer.Start();
            // Mono's file dialog opens in the folder it last used (~/.mono/mwf_config) and first shows a message
            // when that folder is gone, so the dialogs start in the test folder
            typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig")
                .GetMethod("SetValue", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(null, new object[] { "FileDialog", "LastFolder", Dir });
            StringWriter output = new StringWriter();
            try { CourierHost.Program.Run(args, output); }
            finally { timer.Dispose(); }
            if (queue.Count > 0 || extra.Count > 0)
                throw new Exception(queue.Count + " windows did not come, unexpected: " + string.Join(", ", extra) + "; output: " + output);
            return output.ToString();
        }

        public static T Ctl<T>(Form f, string name) where T : Control { return (T)f.Controls.Find(name, true)[0]; }

        public static void Click(Form f, string name) { Ctl<Button>(f, name).PerformClick(); }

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

        /// <summary>Answers Mono's file dialog (open or save) with the given file.</summary>
        public static Action<Form> PickFile(string file)
        {
            return f =>
            {
                foreach (ComboBox c in All<ComboBox>(f)) if (c.DropDownStyle == ComboBoxStyle.DropDown) c.Text = file;
                ((Button)f.AcceptButton).PerformClick();
            };
        }

        public static T With<T>(Func<CourierEngine, T> f)
        {
            CourierEngine engine = new CourierEngine();
            try { return f(engine); }
            finally { engine.close(); }
        }

        public static int AddAbonent(CourierEngine e, string name, string code, string email, string type, bool local)
        {
            CourierAbonent abn = new CourierAbonent(e.getDBConnection()) { Name = name, code = code, email = email, type = type, isLocal = local };
            abn.insert();
            return abn.Id;
        }
    }
}
