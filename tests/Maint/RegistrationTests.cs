/*
 * Runs the registration importer in its armnp, lanlenor and pfrreg modes against files written to
 * fresh temporary folders. The tests check the grids and cards it shows, the dialogs it raises and
 * the abonents it stores. OldProgram builds the old program's account list with a folder for only
 * one account, and JobTests reuses it. Handlers go to MaintHost.Run in the order the importer's
 * dialogs and forms are expected to appear.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Courier.NET.DB;
using Xunit;

namespace Tests.Maint
{
    [Collection("CourierHost")]
    public class RegistrationTests
    {
        /// <summary>accounts.ini of the old program; only the first account has its folder with private.ini.</summary>
        public static string OldProgram()
        {
            // Two accounts sit in the [accounts] section, and the [other] section must be ignored
            // by the reader.
            string ini = RulesTests.WriteCp1251("accounts.ini", "[accounts]\r\n7701234567_1=ООО Ромашка\r\n7702000000=ИП Петров\r\n[other]\r\nx=y\r\n");
            // The accounts folder lies next to the ini file, with one subfolder per account code.
            string acc = Path.Combine(Path.GetDirectoryName(ini), "accounts", "7701234567_1");
            Directory.CreateDirectory(acc);
            // Supplies the tax authority code that the account card shows.
            File.WriteAllText(Path.Combine(acc, "private.ini"), "[INFO]\r\nTAXCODE=7701\r\n");
            return ini;
        }

        static string Text(Form f, string name) { return MaintHost.Ctl<Control>(f, name).Text; }

        /// <summary>
        /// Reads columns 1 and 2 of each row. These hold code and name in the account grid, and
        /// name and email in the pfrreg grid.
        /// </summary>
        static List<string> Grid(Form f, string name)
        {
            List<string> rows = new List<string>();
            foreach (DataGridViewRow r in MaintHost.Ctl<DataGridView>(f, name).Rows)
                rows.Add(r.Cells[1].Value + "|" + r.Cells[2].Value);
            return rows;
        }

        [Fact]
        public void ArmnpImportsTickedAccountsThatHaveAFolder()
        {
            MaintHost.Reset();
            List<string> msgs = new List<string>(), rows = null, abonents = new List<string>();
            string card = null;
            MaintHost.Run(new[] { "action", "ParseRegistrationPlugin", "armnp" },
                MaintHost.Answer("OK", msgs),
                MaintHost.PickFile(OldProgram()),
                f =>
                {
                    rows = Grid(f, "accountDG");
                    // Ticks both accounts, although only the one with a folder can be imported.
                    foreach (DataGridViewRow r in MaintHost.Ctl<DataGridView>(f, "accountDG").Rows) r.Cells["ImportCol"].Value = true;
                    MaintHost.Click(f, "saveDataBtn");
                },
                f =>
                {
                    // The card shows the code without the _1 account suffix and the tax code taken
                    // from private.ini.
                    card = Text(f, "nameTextBox") + "|" + Text(f, "codeTextBox") + "|" + Text(f, "infoLbl");
                    MaintHost.Ctl<TextBox>(f, "emailTextBox").Text = "buh@romashka.ru";
                    MaintHost.Click(f, "saveDataBtn");
                },
                MaintHost.Answer("OK", msgs),
                f => { foreach (ListViewItem i in MaintHost.All<ListView>(f)[0].Items) abonents.Add(i.SubItems[3].Text); f.Close(); });
            Assert.Equal(new[] { "7701234567_1|ООО Ромашка", "7702000000|ИП Петров" }, rows);
            Assert.Equal("ООО Ромашка|7701234567|Аккаунт: 7701234567_1\r\nКод НО: 7701", card);
            Assert.Contains("Сообщение:Процедура импорта учетных записей завершена!", msgs);
            // Only the account that has a folder becomes an abonent.
            Assert.Equal(new[] { "ООО Ромашка" }, abonents);
            CourierAbonent abn = MaintHost.Rows<CourierAbonent>()[0];
            // The stored abonent repeats the code as its subject identifier.
            Assert.Equal("7701234567|buh@romashka.ru|Налогоплательщик|7701234567", abn.code + "|" + abn.email + "|" + abn.type + "|" + abn.subjectIdentifier);
        }

        [Fact]
        public void ArmnpWithNothingChosenSaysSo()
        {
            List<string> msgs = new List<string>();
            MaintHost.Run(new[] { "action", "ParseRegistrationPlugin", "armnp" },
                MaintHost.Answer("OK", msgs),
                MaintHost.PickFile(OldProgram()),
                f => { MaintHost.Ctl<DataGridView>(f, "accountDG").ClearSelection(); MaintHost.Click(f, "saveDataBtn"); f.Close(); },
                MaintHost.Answer("OK", msgs));
            Assert.Contains("Нет профиля:Вы не выбрали ни одного профиля из списка!", msgs);
        }

        [Fact]
        public void LanlenorFillsTheCardFromTheCertificate()
        {
            MaintHost.Reset();
            // The throwaway file serves only to get a fresh temporary folder for answer.cer.
            string cert = Path.Combine(Path.GetDirectoryName(RulesTests.WriteCp1251("x", "")), "answer.cer");
            File.WriteAllBytes(cert, RulesTests.Cert);
            string card = null;
            // The mode and the certificate path are passed as one argument, separated by a space.
            MaintHost.Run(new[] { "action", "ParseRegistrationPlugin", "lanlenor " + cert }, f =>
            {
                // Name, email and the owner line come from the certificate subject. The validity
                // text starts with the start date, so only the prefix is checked.
                card = Text(f, "nameTextBox") + "|" + Text(f, "emailTextBox") + "|" + Text(f, "infoLbl");
                // The certificate supplies no code, so one is typed in before saving.
                MaintHost.Ctl<TextBox>(f, "codeTextBox").Text = "7701234567";
                MaintHost.Click(f, "saveDataBtn");
            });
            Assert.StartsWith("ООО Ромашка, плюс|ivanov@example.ru|Владелец: Иванов Иван, Бухгалтер\r\nДействителен: с ", card);
            CourierAbonent abn = MaintHost.Rows<CourierAbonent>()[0];
            Assert.Equal("ООО Ромашка, плюс|7701234567|ivanov@example.ru", abn.Name + "|" + abn.code + "|" + abn.email);
        }

        [Fact]
        public void PfrregImportsTheRegistrationFile()
        {
            MaintHost.Reset();
            // Lines are code;name;email. The blank line and the line without a separator are
            // skipped, and a missing email stays empty.
            string reg = RulesTests.WriteCp1251("reg.txt", "087-001-000001;ООО Ромашка;buh@romashka.ru\r\n\r\nno fields\r\n087-001-000002;ИП Петров\r\n");
            List<string> rows = null, msgs = new List<string>();
            MaintHost.Run(new[] { "action", "ParseRegistrationPlugin", "pfrreg" }, MaintHost.PickFile(reg),
                f => { rows = Grid(f, "abonentDG"); MaintHost.Click(f, "saveDataBtn"); }, MaintHost.Answer("OK", msgs));
            Assert.Equal(new[] { "ООО Ромашка|buh@romashka.ru", "ИП Петров|" }, rows);
            Assert.Contains("Сообщение:Импортировано абонентов: 2", msgs);
            Assert.Equal(new[] { "087-001-000001:ООО Ромашка", "087-001-000002:ИП Петров" }, MaintHost.Rows<CourierAbonent>().ConvertAll(a => a.code + ":" + a.Name));
            // Any other mode ends as done without opening a form.
            Assert.Contains("Выполнено", MaintHost.Run(new[] { "action", "ParseRegistrationPlugin", "other" }));
        }
    }
}
