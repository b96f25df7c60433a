/*
 * End-to-end tests of the СОЭД report request and report plug-ins, driven through the host
 * commands. Each test calls Reset, runs commands such as create, edit, send, receive, view, export
 * and list, and fills forms by control name. It then checks the stored XML content, document
 * states, history and abonent rows. The shared CourierHost collection keeps these tests from
 * running in parallel, since they all use one store and static ids.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Courier.NET.DB;
using CourierPluginSoedReport;
using Xunit;
using static Tests.CourierHostDriver;
using static Tests.Soed.SoedHost;

namespace Tests.Soed
{
    /// <summary>
    /// xUnit runs tests of one collection one at a time, which the shared store and SoedHost
    /// statics need.
    /// </summary>
    [Collection("CourierHost")]
    public class SoedJobsTests
    {
        /// <summary>
        /// Returns null when the tag is absent, which lets tests assert that a field was never
        /// written.
        /// </summary>
        static string Field(XmlDocument xml, string tag) { return xml.SelectSingleNode("Сообщение/Документ/" + tag)?.InnerText; }

        /// <summary>
        /// The view command renders into tmp/view.htm. Tests read it after the window has been
        /// closed.
        /// </summary>
        static string ViewHtml() { return File.ReadAllText(Path.Combine(Dir, "tmp", "view.htm")); }

        /// <summary>ABN request for СОЭД Запад with type НП; checks that only НП shows the "Тип НП" list.</summary>
        static int CreateAbn()
        {
            // Visibility of the taxpayer-type list after choosing each abonent type, in order.
            bool[] shown = new bool[2];
            int id = LastId(Run("create SOEDREP-REQUEST ABN", f =>
            {
                Assert.Equal("Отчет по абонентам СОЭД", f.Text);
                Select(f, "abnTypeComboBox", "СОС");
                shown[0] = Ctl<ComboBox>(f, "taxpayerTypeValueComboBox").Visible;
                Select(f, "abnTypeComboBox", "Налогоплательщик");
                shown[1] = Ctl<ComboBox>(f, "taxpayerTypeValueComboBox").Visible;
                Select(f, "rcptBox", Soed2.ToString());
                Click(f, "okButton");
            }));
            // The list must be hidden for the first type and shown for the taxpayer type.
            Assert.Equal(new[] { false, true }, shown);
            return id;
        }

        [Fact]
        public void CreateStoresTheRequestForTheChosenRecipient()
        {
            Reset();
            int id = CreateAbn();
            XmlDocument xml = Content(id);
            Assert.Equal("Налогоплательщик", Field(xml, "abnType"));
            // No taxpayer type was picked, so the stored value is the default "all". An ABN
            // request stores no dateFrom.
            Assert.Equal("all", Field(xml, "npType"));
            Assert.Null(Field(xml, "dateFrom"));
            Assert.Equal(Soed2, Doc(id).receiverAbnId);
            Assert.Equal("soed2@soed.test", xml.SelectSingleNode("Сообщение/Получатель/@Email").Value);
            Assert.Equal("CHECKED", Doc(id).state);
        }

        /// <summary>
        /// period true means the form writes a dateFrom equal to today. The DIAGDB form writes
        /// none.
        /// </summary>
        [Theory]
        [InlineData("DIAGDB", "Top", "1000", false)]
        [InlineData("ERROR", "errorType", "1", true)]
        [InlineData("ONEWIN", "direction", "0", true)]
        public void CreateWritesEachFormsFieldsAndItsPeriod(string code, string tag, string value, bool period)
        {
            Reset();
            XmlDocument xml = Content(LastId(Run("create SOEDREP-REQUEST " + code, Ok)));
            Assert.Equal(value, Field(xml, tag));
            Assert.Equal(period, Field(xml, "dateFrom") == DateTime.Today.ToString("dd.MM.yyyy"));
        }

        [Fact]
        public void CreateIsRefusedForALocalOrganisationThatIsNoAdministrator()
        {
            // A local abonent of type НП is not an administrator. create must report an error and
            // insert no document, so no row with a positive DOC_ID exists.
            Reset("НП");
            Assert.Contains("Ошибка", Run("create SOEDREP-REQUEST ABN"));
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM DOCS WHERE DOC_ID>@p", 0));
        }

        [Fact]
        public void MsgNeedsExactlyOneOfContainerAndMessageId()
        {
            Reset();
            // The answers are Ok on an empty form, closing the error window, then both fields
            // filled, closing the second error window. The last answer fills only the message id
            // and succeeds.
            string output = Run("create SOEDREP-REQUEST MSG",
                Ok, Close,
                f => { Ctl<TextBox>(f, "contName").Text = "a"; Ctl<TextBox>(f, "msgID").Text = "b"; Click(f, "okButton"); }, Close,
                f => { Ctl<TextBox>(f, "contName").Text = ""; Ctl<TextBox>(f, "msgID").Text = "<id@x>"; Click(f, "okButton"); });
            Assert.Contains("Не заполнены параметры запроса", output);
            Assert.Contains("не могут быть заполнены одновременно", output);
            XmlDocument xml = Content(LastId(output));
            Assert.Equal("<id@x>", Field(xml, "msgID"));
            // The unused field is stored empty rather than left out, and allDocs is written as
            // false.
            Assert.Equal("", Field(xml, "contName"));
            Assert.Equal("false", Field(xml, "allDocs"));
        }

        [Fact]
        public void TrafLimitsListsTo100AndJoinsLinesWithSemicolons()
        {
            Reset();
            string many = string.Join("\n", Enumerable.Range(1, 101).Select(i => "id" + i));
            // The first try with 101 ids is refused. The second sends ids padded with spaces and
            // split by ";", LF and CRLF, which are trimmed and rejoined with a trailing ";" each.
            // It also sends exactly 100 file names, which pass without the attachment-limit
            // message.
            string output = Run("create SOEDREP-REQUEST TRAF",
                f => { Ctl<TextBox>(f, "xmsgIDTextBox").Text = many; Click(f, "okButton"); }, Close,
                f => { Ctl<TextBox>(f, "xmsgIDTextBox").Text = " a ;\nb \r\nc"; Ctl<TextBox>(f, "fileNameTextBox").Text = many.Substring(0, many.LastIndexOf('\n')); Click(f, "okButton"); });
            Assert.Contains("В поле (X)Message-ID введено более 100 условий!", output);
            Assert.DoesNotContain("В поле Вложение", output);
            XmlDocument xml = Content(LastId(output));
            Assert.Equal("a;b;c;", Field(xml, "MSGXID"));
            Assert.EndsWith("id99;id100;", Field(xml, "fileName"));
        }

        [Fact]
        public void EditReloadsTheRequestAndSavesTheNewRecipient()
        {
            Reset();
            int id = CreateAbn();
            string recipient = null, type = null;
            // The edit form must open with the stored recipient and type. They are read before the
            // recipient is changed and a name is typed.
            Assert.Contains("Выполнено", Run("edit " + id, f =>
            {
                recipient = Selected(f, "rcptBox");
                type = Selected(f, "abnTypeComboBox");
                Select(f, "rcptBox", Soed1.ToString());
                Ctl<TextBox>(f, "nameTextBox").Text = "Ромашка";
                Click(f, "okButton");
            }));
            Assert.Equal(Soed2.ToString(), recipient);
            Assert.Equal("Налогоплательщик", type);
            XmlDocument xml = Content(id);
            Assert.Equal("Ромашка", Field(xml, "abnName"));
            Assert.Equal(Soed1, Doc(id).receiverAbnId);
            // The recipient element is rewritten for the new receiver, with its attributes in the
            // order code, e-mail, name.
            Assert.Equal("9901 soed1@soed.test СОЭД Центр", string.Join(" ", xml.SelectSingleNode("Сообщение/Получатель").Attributes.Cast<XmlAttribute>().Select(a => a.Value)));
        }

        [Fact]
        public void ViewAndTextShowTheRequest()
        {
            Reset();
            int id = CreateAbn();
            Run("view " + id, Close);
            Assert.Contains("СОЭД Запад", ViewHtml());
            Assert.Contains("Налогоплательщик", ViewHtml());
            string text = null;
            // The text command shows the stored XML in the window's first TextBox.
            Run("text " + id, f => { text = All<TextBox>(f)[0].Text; f.Close(); });
            Assert.Contains("<abnType>Налогоплательщик</abnType>", text);
        }

        [Fact]
        public void SignNeedsRightsBit1()
        {
            // Rights value 2 lacks bit 1, so sign is refused and the state stays CHECKED. After
            // all users are set to 3 the same sign succeeds.
            Reset(rights: 2);
            int id = LastId(Run("create SOEDREP-REQUEST ERROR", Ok));
            Assert.Contains("нет прав", Run("sign " + id));
            Assert.Equal("CHECKED", Doc(id).state);
            Sql("UPDATE USERS SET USR_RIGHTS=@p", 3);
            Assert.Contains("Выполнено", Run("sign " + id));
            Assert.Equal("SIGNED", Doc(id).state);
        }

        [Fact]
        public void SendWritesTheExchangeArchiveAndRefusesUnknownCodes()
        {
            Reset();
            int id = CreateAbn();
            // The send output is the archive path under the recipient's outbox folder, named with
            // sender code, receiver code and the document GUID.
            string file = Run("send " + id).Trim();
            Assert.Matches("outbox[/\\\\]soed2@soed.test[/\\\\]FNS_0000_9902_" + Doc(id).GUID + "_333_1_01\\.zip$", file);
            Assert.True(File.Exists(file));
            // A plug-in obtained for the first request names the second one's archive, and the
            // name follows the second request's receiver and GUID. Sending an unknown report code
            // is refused.
            int other = AddRequest("ABN", "CHECKED");
            Assert.Equal("FNS_0000_9901_" + Doc(other).GUID + "_333_1_01.zip", With(e => e.PluginsManager.getDocPlugin<SoedRepRequestExchangePlugin>("SOEDREP-REQUEST", "ABN",
                AGenericDBRecord.get<CourierDocument>("DOC_ID=@param1", id)).generateAttachmentName(AGenericDBRecord.get<CourierDocument>("DOC_ID=@param1", other))));
            Assert.Contains("Неизвестный тип отчета", Run("send " + AddRequest("STAT_NO", "CHECKED")));
        }

        [Fact]
        public void ReceiveMergesTheReportAndAcceptsTheRequest()
        {
            Reset();
            int request;
            // A reply whose Код is ERROR becomes a SOEDREPORT document with that code. Its content
            // keeps the reply's Документ fields and the Отчет date. The request is marked ACCEPTED
            // and gets a history entry.
            Assert.Contains("Выполнено", Reply("ERROR", "ERROR", "<MailQueryParse MAIL_FILENAME=\"\"/>", out request));
            int report = ReportId();
            Assert.Equal("ERROR", Doc(report).Code);
            XmlDocument xml = Content(report);
            Assert.Equal("1", Field(xml, "errorType"));
            Assert.Equal("13.12.2026", xml.SelectSingleNode("Сообщение/Отчет/@датаОтчета").Value);
            Assert.Equal("ACCEPTED", Doc(request).extState);
            Assert.Contains("Получено ответное сообщение", Sql("SELECT HIST_TEXT FROM DOC_HISTORY WHERE HIST_DOC_ID=@p", request));
            Run("view " + report, Close);
            // The report row's empty MAIL_FILENAME attribute is shown in the view with the text
            // checked here.
            Assert.Contains("Отсутствует", ViewHtml());
        }

        /// <summary>
        /// Receiving fails with the given error, the window is closed, and the request's extState
        /// stays empty. A valid reply to a new request afterwards is still received.
        /// </summary>
        [Theory]
        [InlineData("STAT_NO", "Неизвестный тип отчета STAT_NO")]
        [InlineData(null, "Не удалось определить тип отчета. Отсутствует атрибут Код!")]
        public void ReceiveRefusesReportsOfUnknownOrMissingCode(string code, string error)
        {
            Reset();
            int request;
            Assert.Contains(error, Reply("ERROR", code, "", out request, Close));
            Assert.Equal("", Doc(request).extState);
            Assert.Contains("Выполнено", Reply("ERROR", "ERROR", "", out request));
        }

        [Fact]
        public void ExportWritesTheRowsIn1251OrSaysTheReportIsEmpty()
        {
            Reset();
            int request;
            Reply("ABN", "ABN", "<row A=\"1\" B=\"Иванов\"/><row A=\"2\" B=\"Петров\"/>", out request);
            string csv = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            // Clicks the toolbar item by its text and closes the view. PickFile then answers the
            // save dialog with the csv path.
            Action<Form> export = f => { All<ToolStrip>(f).SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Text == "Экспорт в csv").PerformClick(); f.Close(); };
            Run("view " + ReportId(), export, PickFile(csv));
            // The header comes from the row attribute names, values are joined with ";", lines end
            // in CRLF and the text is windows-1251.
            Assert.Equal("A;B\r\n1;Иванов\r\n2;Петров\r\n", File.ReadAllText(csv, Encoding.GetEncoding(1251)));
            // A request has no report rows, so exporting from its view only shows the empty-report
            // message.
            Assert.Contains("Отчет пуст. Данные не могут быть выгружены", Run("view " + request, export, Close));
        }

        [Fact]
        public void ListShowsStatesAndDisablesCheckForRequests()
        {
            Reset();
            int request;
            Reply("ERROR", "ERROR", "", out request);
            AddRequest("ABN", "STRANGE");
            // Each list line is tab-separated and starts with the document id.
            string[] lines = Run("list").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            Func<string, string> line = start => lines.First(l => l.StartsWith(start + "\t"));
            // The answered request shows its reply and send states and offers no CHECK action. The
            // report shows the received state and does offer CHECK.
            Assert.Contains("\tПолучен ответ\tОтправлен\t", line(request.ToString()));
            Assert.DoesNotContain("CHECK", line(request.ToString()));
            Assert.Contains("\tПолучен\t", line(ReportId().ToString()));
            Assert.Contains("CHECK", line(ReportId().ToString()));
            // An unknown state is listed as stored. Its document is the last one added and is
            // expected on the last line.
            Assert.Contains("\tSTRANGE\t", lines.Last());
        }

        [Fact]
        public void EditAbonentOpensTheAdministratorFormWithItsPassword()
        {
            Reset();
            // The EditAbonentPlugin action on the administrator must open SoedAdminEditForm.
            // Saving through its AcceptButton keeps the abonent type and stores the typed password
            // as a ПарольСОЭД element in ABN_PARAMS.
            Assert.Contains("Выполнено", Run("action EditAbonentPlugin " + Admin, f =>
            {
                Assert.IsType<SoedAdminEditForm>(f);
                Ctl<TextBox>(f, "courierTextBox3").Text = "secret";
                ((Button)f.AcceptButton).PerformClick();
            }));
            Assert.Equal("Администратор", Sql("SELECT ABN_TYPE FROM ABONENTS WHERE ABN_ID=@p", Admin));
            Assert.Contains("<ПарольСОЭД>secret</ПарольСОЭД>", Sql("SELECT ABN_PARAMS FROM ABONENTS WHERE ABN_ID=@p", Admin));
        }
    }
}
