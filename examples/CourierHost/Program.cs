// The start of the plug-ins: does the host's part for one command a run, from a small main window (see README).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Courier.NET.DB;
using Courier.NET.engine;
using Courier.NET.GUI;
using MelveLin.engine;

namespace CourierHost
{
    /// <summary>
    /// Command-line front end that runs one host command inside the message loop of a CourierGUI
    /// window and returns its exit code: 0 on success, 1 on failure or error, 2 for an empty or
    /// unknown command.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Printed for an unknown command, and appended to the message when a command lacks a
        /// parameter.
        /// </summary>
        private const string Usage =
            "CourierHost.exe action CLASS [PARAMETER] | form CLASS | create DOCTYPE CODE | edit|view|text|preview|sign|send ID | receive FILE SENDER_EMAIL | list";

        [STAThread]
        public static int Main(string[] args)
        {
            return Run(args, Console.Out);
        }

        /// <summary>Runs one command with the program folder's store; what it prints (and the host's messages) goes to output.</summary>
        public static int Run(string[] args, TextWriter output)
        {
            // Console output is sent to output for the whole run so that the host's own Console
            // writes land there too; the finally block restores the saved writer.
            TextWriter console = Console.Out;
            Console.SetOut(output);
            // Stays 1 if the window closes before its Shown event has run the command.
            int rc = 1;
            CourierGUI gui = new CourierGUI();
            CourierEngine engine = new CourierEngine();
            // Exceptions that reach the Windows Forms loop are written to output instead of
            // showing the default error dialog; the handler is removed in finally so that repeated
            // Run calls do not stack handlers.
            ThreadExceptionEventHandler onError = (s, e) => output.WriteLine("Ошибка: " + e.Exception.Message);
            Application.ThreadException += onError;
            try
            {
                // The command runs once the window is first shown, after selecting the current
                // folder; closing the window afterwards ends Application.Run, so Run can return
                // rc.
                gui.Shown += (s, e) =>
                {
                    gui.selectFolder(gui.currentFolder.name);
                    rc = run(engine, args, output);
                    if (!gui.IsDisposed) gui.Close();
                };
                Application.Run(gui);
            }
            finally
            {
                Application.ThreadException -= onError;
                // The engine is closed even when Application.Run throws.
                engine.close();
                Console.SetOut(console);
            }
            return rc;
        }

        private static int run(CourierEngine engine, string[] args, TextWriter output)
        {
            try
            {
                string cmd = args.Length > 0 ? args[0] : "";
                int id = 0;
                // The six document commands need a numeric id in args[1]: both "view" alone and
                // "view abc" fail here with the missing-number message, before the switch is
                // reached.
                if (Array.IndexOf(new string[] { "edit", "view", "text", "preview", "sign", "send" }, cmd) >= 0 && (args.Length < 2 || !int.TryParse(args[1], out id)))
                    throw new Exception("Не указан номер документа");
                switch (cmd)
                {
                    case "action":
                        // The optional third argument becomes the action's parameter, or null when
                        // it is absent.
                        return result(output, engine.runAction(arg(args, 1), args.Length > 2 ? args[2] : null));
                    case "form":
                        // The form is disposed once its modal dialog closes; a null form is
                        // reported as an error instead.
                        using (Form f = engine.PluginsManager.getForm(arg(args, 1)))
                        {
                            if (f == null) throw new Exception("Не найдена форма " + args[1]);
                            f.ShowDialog();
                        }
                        return 0;
                    case "create":
                        // A null id means no document was created, which gives exit code 1.
                        int? newId = engine.createDocument(arg(args, 1), arg(args, 2));
                        output.WriteLine(newId.HasValue ? newId.ToString() : "Документ не создан");
                        return newId.HasValue ? 0 : 1;
                    case "edit": return result(output, engine.editDocument(id));
                    case "view": engine.viewDocument(id); return 0;
                    case "text": engine.viewDocumentAsText(id); return 0;
                    case "preview": engine.previewDocument(id); return 0;
                    // signDocument returns nothing here, so success is reported whenever it does
                    // not throw.
                    case "sign": engine.signDocument(id); return result(output, true);
                    // The send result is printed as it is, and the exit code is 0 whatever that
                    // result is.
                    case "send": output.WriteLine(engine.sendDocument(id)); return 0;
                    case "receive": return result(output, engine.receiveFile(arg(args, 1), arg(args, 2)));
                    case "list": list(engine, output); return 0;
                }
                output.WriteLine(Usage);
                return 2;
            }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                // Reflection wraps exceptions in TargetInvocationException, so the loop above
                // unwraps down to the innermost cause and prints that message.
                output.WriteLine("Ошибка: " + e.Message);
                return 1;
            }
        }

        private static string arg(string[] args, int i)
        {
            // For example, "create DOCTYPE" without a CODE gives args.Length 2, and reading index
            // 2 throws here with the usage text.
            if (args.Length <= i) throw new Exception("Не хватает параметров: " + Usage);
            return args[i];
        }

        private static int result(TextWriter output, bool ok)
        {
            output.WriteLine(ok ? "Выполнено" : "Не выполнено");
            return ok ? 0 : 1;
        }

        /// <summary>The documents, one a line: id, type, code, file, description, the column plug-ins' texts, the enabled actions.</summary>
        private static void list(CourierEngine engine, TextWriter output)
        {
            // The column headers are the plug-in type names, in the same order as the texts
            // written for each document below, so the columns line up.
            List<AbstractColumnPlugin> columns = engine.PluginsManager.getColumnPlugins();
            string header = "ID\tТип\tКод\tФайл\tОписание";
            foreach (AbstractColumnPlugin c in columns) header += "\t" + c.GetType().Name;
            output.WriteLine(header + "\tДействия");
            // Lists all documents, with no filter, ordered by DOC_ID.
            foreach (CourierDocument doc in AGenericDBRecord.getAll<CourierDocument>(null, "DOC_ID"))
            {
                string line = doc.Id + "\t" + doc.docType + "\t" + doc.Code + "\t" + doc.filename + "\t" + doc.description;
                // formatLine is given null as its first argument here.
                foreach (AbstractColumnPlugin c in columns) line += "\t" + c.formatLine(null, doc);
                List<string> actions = new List<string>();
                // Only the CourierEngine.Actions that the engine reports as enabled for this
                // document are listed, comma-separated; when none are enabled, the last column is
                // empty.
                foreach (string a in CourierEngine.Actions)
                    if (engine.isActionEnabled(doc, a)) actions.Add(a);
                output.WriteLine(line + "\t" + string.Join(",", actions));
            }
        }
    }
}
