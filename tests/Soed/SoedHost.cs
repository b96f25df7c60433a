/*
 * Static helpers for the СОЭД plug-in tests, built on CourierHostDriver. Reset clears the store
 * directories and seeds an administrator and two СОЭД abonents, keeping their ids in static
 * fields. The other helpers read documents and run SQL inside With. Run executes a host command
 * and hands each Action<Form> to the windows in the order they open. LastId and Reply parse the
 * command output, and Reply chains create, send and receive to fake a reply from the first СОЭД
 * abonent.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Courier.NET.DB;
using MelveLin.transport;
using MelveLin.util;

namespace Tests.Soed
{
    /// <summary>Runs CourierHost commands on a store with a local administrator and two СОЭД abonents; answers the windows in order.</summary>
    class SoedHost : CourierHostDriver
    {
        /// <summary>
        /// Abonent ids written by Reset. They only hold for the store built by the latest Reset.
        /// </summary>
        public static int Admin, Soed1, Soed2;

        public static readonly Action<Form> Close = f => f.Close();
        public static readonly Action<Form> Ok = f => Click(f, "okButton");

        /// <summary>
        /// localType lets a test make the local abonent something other than an administrator.
        /// rights is written to the current user and saved with update().
        /// </summary>
        public static void Reset(string localType = "Администратор", int rights = 1)
        {
            // Store directories are emptied before the abonents are added.
            DeleteStore("inbox", "outbox", "filestore", "tmp");
            With(e =>
            {
                Admin = AddAbonent(e, "Администратор СОЭД", "0000", "admin@local.test", localType, true);
                Soed1 = AddAbonent(e, "СОЭД Центр", "9901", "soed1@soed.test", "СОЭД", false);
                Soed2 = AddAbonent(e, "СОЭД Запад", "9902", "soed2@soed.test", "СОЭД", false);
                e.User.rights = rights;
                e.User.update();
                // With expects a result, so the lambda returns a dummy 0.
                return 0;
            });
        }

        /// <summary>
        /// Reads the record afresh on every call, so assertions see state changed by commands run
        /// in between.
        /// </summary>
        public static CourierDocument Doc(int id) { return With(e => AGenericDBRecord.get<CourierDocument>("DOC_ID=@param1", id)); }

        public static XmlDocument Content(int id)
        {
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(With(e => AGenericDBRecord.get<CourierDocument>("DOC_ID=@param1", id).getDocContentXML()));
            return xml;
        }

        public static string Sql(string sql, object param)
        {
            return With(e =>
            {
                DbCommand cmd = DBHelper.createCommand(sql, e.getDBConnection());
                DBHelper.addWithValue(cmd, "p", param);
                return string.Join("|", Rows(cmd));
            });
        }

        static IEnumerable<string> Rows(DbCommand cmd)
        {
            List<string> res = new List<string>();
            using (DbDataReader r = cmd.ExecuteReader())
                while (r.Read()) res.Add(Convert.ToString(r[0]));
            return res;
        }

        /// <summary>A request document stored as the create plug-in stores one, with the given code and state.</summary>
        public static int AddRequest(string code, string state)
        {
            // Skips the create form: the request goes from Admin to Soed1 in the given state with
            // a fresh GUID file name. Its generated XML headers are stored as content, so a test
            // can reach states and codes the form would not produce.
            return With(e =>
            {
                CourierDocument doc = new CourierDocument(e.getDBConnection(), e);
                doc.init("SOEDREP-REQUEST", code, "", TextUtils.getGUIDNoDashes() + ".xml", "", Admin, Soed1, state);
                doc.insert();
                doc.insertDocContentXML(doc.generateXmlHeaders().OuterXml);
                return doc.Id;
            });
        }

        /// <summary>Runs one command, its words split at spaces.</summary>
        public static string Run(string command, params Action<Form>[] answers) { return Run(command.Split(' '), answers); }

        /// <summary>
        /// The output's last non-empty line must be a number, the id of the document just handled,
        /// or int.Parse throws.
        /// </summary>
        public static int LastId(string output)
        {
            return int.Parse(output.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Last());
        }

        public static void Select(Form f, string combo, string value)
        {
            ComboBox c = Ctl<ComboBox>(f, combo);
            // First throws when no item carries the value, failing the test at the selection.
            c.SelectedItem = c.Items.Cast<TextAndValueItem>().First(i => i.value == value);
        }

        public static string Selected(Form f, string combo) { return ((TextAndValueItem)Ctl<ComboBox>(f, combo).SelectedItem).value; }

        /// <summary>Creates and sends a request of code, then receives a reply (report code, rows) to it from СОЭД Центр; returns the outputs.</summary>
        public static string Reply(string code, string replyCode, string rows, out int requestId, params Action<Form>[] answers)
        {
            // The send output is the archive path, named
            // FNS_<sender>_<receiver>_<GUID>_333_1_01.zip, so splitting the file name at '_' puts
            // the request GUID at index 3.
            int id = requestId = LastId(Run("create SOEDREP-REQUEST " + code, Ok));
            string sent = Path.GetFileName(Run("send " + id).Trim());
            string guid = sent.Split('_')[3];
            // A null replyCode omits Инфо entirely, producing a reply without the Код attribute.
            string info = replyCode == null ? "" : "<Инфо Код=\"" + replyCode + "\"/>";
            string xml = "<?xml version=\"1.0\" encoding=\"windows-1251\"?><Сообщение>" + info + "<Документ><errorType>1</errorType></Документ>"
                + "<Отчет датаОтчета=\"13.12.2026\">" + rows + "</Отчет></Сообщение>";
            // The reply archive swaps the codes to 9901 then 0000 and carries the request's GUID
            // from the sent name.
            string zip = Path.Combine(Path.GetTempPath(), "FNS_9901_0000_" + guid + "_333_1_01.zip");
            UniFormDocument entry = new UniFormDocument { FileName = "report.xml", DocContent = Encoding.GetEncoding(1251).GetBytes(xml) };
            File.WriteAllBytes(zip, UniFormatContainer.pack(new List<UniFormDocument> { entry }));
            // Received as coming from Soed1's e-mail address. answers go to any windows the
            // receive opens.
            return Run("receive " + zip + " soed1@soed.test", answers);
        }

        public static int ReportId()
        {
            // Documents are ordered by DOC_ID, so Last is the report with the highest id.
            return With(e => AGenericDBRecord.getAll<CourierDocument>("DOC_TYPE='SOEDREPORT'", "DOC_ID").Last().Id);
        }
    }
}
