/*
 * Exercises the host's maintenance jobs end to end: the SQL tool, the user and abonent editors,
 * the settings form and document import. Each test resets or seeds the store, then calls
 * MaintHost.Run with a command and handlers that fill and click controls found by name or by
 * position. It then checks the printed outcome, the captured dialog texts and what was written to
 * the records or to settings.xml. Handlers are passed to Run in the order their forms are expected
 * to open. The ImportDocs test takes its account file from RegistrationTests.OldProgram.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Courier.NET.DB;
using Xunit;

namespace Tests.Maint
{
    [Collection("CourierHost")]
    public class JobTests
    {
        /// <summary>
        /// Path of the settings file inside the host folder; the settings form reads and writes
        /// this file.
        /// </summary>
        static string SettingsFile { get { return Path.Combine(MaintHost.Dir, @"config\settings.xml"); } }

        /// <summary>
        /// Clears the store, writes the given XML as the settings file and returns its path for
        /// later reads.
        /// </summary>
        static string Settings(string xml)
        {
            MaintHost.Reset();
            File.WriteAllText(SettingsFile, xml);
            return SettingsFile;
        }

        [Fact]
        public void SqlUtilShowsRowsCountsAndErrors()
        {
            MaintHost.Reset();
            string changed = null, rows = null, error = null;
            MaintHost.Run(new[] { "action", "SQLUtilPlugin" }, f =>
            {
                TextBox sql = MaintHost.Ctl<TextBox>(f, "sqlTextBox");
                Label result = MaintHost.Ctl<Label>(f, "resultLbl");
                // A statement that changes data must report the count of changed rows.
                sql.Text = "INSERT INTO ABONENTS (ABN_ID, ABN_NAME, ABN_CODE) VALUES (7, 'ООО Ромашка', '7701234567')";
                MaintHost.Click(f, "executeBtn");
                changed = result.Text;
                // A query must fill the grid and report a plain row count instead.
                sql.Text = "SELECT ABN_ID, ABN_NAME FROM ABONENTS";
                MaintHost.Click(f, "executeBtn");
                DataGridView grid = MaintHost.Ctl<DataGridView>(f, "resultDG");
                rows = result.Text + "|" + grid.Rows[0].Cells[0].Value + "|" + grid.Rows[0].Cells[1].Value;
                // The keyword is misspelled, so execution fails. The test expects the error text
                // in red and the grid's data source cleared.
                sql.Text = "SELEC * FROM ABONENTS";
                MaintHost.Click(f, "executeBtn");
                error = result.Text + "|" + (result.ForeColor == Color.Red) + "|" + (grid.DataSource == null);
                f.Close();
            });
            Assert.Equal("Изменено строк: 1", changed);
            Assert.Equal("Строк: 1|7|ООО Ромашка", rows);
            // The pattern is anchored at the end, so both flags after the error text must be True.
            Assert.Matches("syntax error.*\\|True\\|True$", error);
        }

        [Fact]
        public void EditUserSavesAndReloadsTheUser()
        {
            MaintHost.Reset();
            string output = MaintHost.Run(new[] { "action", "EditUserPlugin" }, f =>
            {
                // Setting DialogResult closes the modal editor as accepted, and that is when the
                // user is saved.
                MaintHost.All<TextBox>(f)[0].Text = "Иванова Мария";
                f.DialogResult = DialogResult.OK;
            });
            Assert.Contains("Выполнено", output);
            Assert.Equal("Иванова Мария", MaintHost.Rows<CourierUser>()[0].Name);
        }

        [Fact]
        public void EditAbonentEditsLocalOrganisationOrTheGivenAbonent()
        {
            MaintHost.Reset();
            // Without an id the editor opens on the local organisation. Boxes 0, 1 and 3 are name,
            // code and email.
            MaintHost.Run(new[] { "action", "EditAbonentPlugin" }, f =>
            {
                List<TextBox> boxes = MaintHost.All<TextBox>(f);
                boxes[0].Text = "ООО Ромашка"; boxes[1].Text = "7701234567"; boxes[3].Text = "buh@romashka.ru";
                ((Button)f.AcceptButton).PerformClick();
            });
            int id = MaintHost.AddAbonent("ИФНС 7701", "7701", "НО");
            string shown = null;
            // With an id the editor loads that abonent, so the first two boxes must show its name
            // and code.
            string output = MaintHost.Run(new[] { "action", "EditAbonentPlugin", id.ToString() }, f =>
            {
                List<TextBox> boxes = MaintHost.All<TextBox>(f);
                shown = boxes[0].Text + "|" + boxes[1].Text;
                boxes[0].Text = "ИФНС России № 1"; boxes[3].Text = "no7701@nalog.ru";
                ((Button)f.AcceptButton).PerformClick();
            });
            Assert.Equal("ИФНС 7701|7701", shown);
            Assert.Contains("Выполнено", output);
            // The local organisation and the edited abonent must be two separate rows, with the
            // local one first.
            Assert.Equal(new[] { "True:ООО Ромашка", "False:ИФНС России № 1" }, MaintHost.Rows<CourierAbonent>().ConvertAll(a => a.isLocal + ":" + a.Name));
            // An id with no record must fail, with no form for a handler to answer.
            Assert.Contains("Не выполнено", MaintHost.Run(new[] { "action", "EditAbonentPlugin", "999" }));
        }

        [Fact]
        public void AppSettingsShowsAndSavesTheSettingsFile()
        {
            // Each attribute maps to one control: CheckUpdate to the checkbox, UpdatesURL to the
            // URL field, CheckCertExpirationBefore to the day counter, UseProxy true to combo
            // index 1, and Proxy to the host box.
            string file = Settings("<settings><OnlineService CheckUpdate=\"False\" UpdatesURL=\"http://upd.example.ru/\" />" +
                "<Cryptography CheckCertExpirationBefore=\"30\" /><Updater UseProxy=\"true\" Proxy=\"http://proxy.lan:3128/\" /></settings>");
            string shown = null;
            MaintHost.Run(new[] { "form", "AppSettingsForm" }, f =>
            {
                shown = MaintHost.Ctl<CheckBox>(f, "CheckUpdatesOnStart").Checked + "|" + MaintHost.Ctl<Control>(f, "UpdateServiceURL").Text + "|" +
                    MaintHost.Ctl<NumericUpDown>(f, "WarnExireCertDays").Value + "|" + MaintHost.Ctl<ComboBox>(f, "useProxyComboBox").SelectedIndex + "|" +
                    MaintHost.Ctl<Control>(f, "proxyHostTextBox").Text;
                MaintHost.Ctl<Control>(f, "UpdateServiceURL").Text = "http://new.example.ru/";
                MaintHost.Click(f, "okBtn");
            });
            Assert.Equal("False|http://upd.example.ru/|30|1|http://proxy.lan:3128/", shown);
            string saved = File.ReadAllText(file);
            Assert.Contains("UpdatesURL=\"http://new.example.ru/\"", saved);
            // Saving writes the changed URL and keeps an attribute that was not touched.
            Assert.Contains("CheckUpdate=\"False\"", saved);
        }

        [Fact]
        public void AppSettingsAsksOnCloseAndOnABadProxy()
        {
            string file = Settings("<settings />");
            List<string> msgs = new List<string>();
            bool stayed = false;
            MaintHost.Run(new[] { "form", "AppSettingsForm" }, f =>
            {
                // Index 1 turns the proxy on, so the host name is validated when OK is pressed.
                MaintHost.Ctl<ComboBox>(f, "useProxyComboBox").SelectedIndex = 1;
                MaintHost.Ctl<Control>(f, "proxyHostTextBox").Text = "bad host";
                MaintHost.Click(f, "okBtn");
                // The proxy warning is answered No, so the form must still be open here. The Close
                // that follows raises the save question, which is answered OK.
                stayed = f.Visible;
                f.Close();
            }, MaintHost.Answer("No", msgs), MaintHost.Answer("OK", msgs));
            Assert.True(stayed);
            Assert.Contains("Предупреждение:Имя хоста прокси заполнено некорректно. Все равно желаете продолжить?", msgs);
            Assert.Contains("Сохранить настройки.:Сохранить настройки перед выходом?", msgs);
            Assert.Contains("Proxy=\"http://bad host/\"", File.ReadAllText(file));

            // With the settings file gone, opening the form only reports it missing and must not
            // create a new one.
            File.Delete(file);
            msgs.Clear();
            MaintHost.Run(new[] { "form", "AppSettingsForm" }, MaintHost.Answer("OK", msgs));
            Assert.Contains("Не найден файл:Не обнаружен файл настрок: config\\settings.xml", msgs);
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void ImportDocsListsAccountsAndNeedsTheAbonent()
        {
            MaintHost.Reset();
            // Only the second account of the old program is registered. The first account
            // therefore fails on the missing abonent, and the second fails on its missing folder.
            MaintHost.AddAbonent("ИП Петров", "7702000000", "Налогоплательщик");
            string ini = RegistrationTests.OldProgram();
            List<string> msgs = new List<string>(), rows = new List<string>();
            MaintHost.Run(new[] { "form", "ImportDocs" },
                MaintHost.Answer("OK", msgs),
                MaintHost.PickFile(ini),
                f =>
                {
                    LinkLabel link = MaintHost.Ctl<LinkLabel>(f, "pathLinkLbl");
                    // LinkLabel has no PerformClick, so its protected OnLinkClicked is invoked
                    // through reflection with the first link, as a user click would do.
                    typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                    foreach (DataGridViewRow r in MaintHost.Ctl<DataGridView>(f, "accountDG").Rows)
                    {
                        rows.Add(r.Cells[1].Value + "|" + r.Cells[2].Value);
                        // Ticks every account for import before saving.
                        r.Cells["ImportCol"].Value = true;
                    }
                    MaintHost.Click(f, "saveDataBtn");
                },
                f => f.Close(),
                MaintHost.Answer("OK", msgs),
                MaintHost.Answer("OK", msgs));
            Assert.Equal(new[] { "7701234567_1|ООО Ромашка", "7702000000|ИП Петров" }, rows);
            Assert.Contains("Ошибка импорта документов:Невозможно импортировать документы для аккаунта, который не зарегистрирован в системе.\r\nВыполните сначала импорт учетной записи: ООО Ромашка.", msgs);
            Assert.Contains("Ошибка импорта документов:Не найден путь " + Path.Combine(Path.GetDirectoryName(ini), "accounts", "7702000000"), msgs);
        }
    }
}
