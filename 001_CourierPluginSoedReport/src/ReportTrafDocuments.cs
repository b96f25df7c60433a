/*
 * Builds the settings form for the mail traffic report (document code "TRAF") on top of
 * DefaultSoedReportForm, and fills the status filter combo with its fixed choices. Two buttons
 * load the whole text of a chosen .txt file into the (X)Message-ID box or the attachment-name box.
 * onOKPressing rewrites both of those boxes into a clean ";"-joined list. customCheck counts the
 * items in each box and refuses the request when either holds more than numConditions.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Courier.NET.VisualComponents;
using System.IO;
using Courier.NET.GUI;
using MelveLin.engine;
using MelveLin.GUI;
using MelveLin.util;

namespace CourierPluginSoedReport {
    public partial class ReportTrafDocuments : DefaultSoedReportForm {
        public ReportTrafDocuments () : base () {
            if (DesignMode == false) {
                DocCode = "TRAF";
                // Returning here leaves the constructor early, so InitializeComponent, the icon
                // setup and InitDefaultValues are all skipped and the form's controls are never
                // created.
                if (GenericPluginsManager.pluginsLoadingInProgress) return;
                InitializeComponent();
                IconsCache cache = new IconsCache();
                // Both file buttons get the same cached 16x16 icon, whose path is built with the
                // platform's directory separator.
                fromFileBtn.Image = fromFileBtn2.Image = cache.getIcon("16x16" + Path.DirectorySeparatorChar + "kword.png");
           }
           this.InitDefaultValues();
        }

        /// <summary>
        /// Each item pairs a display caption with the code carried as its value; selecting index 0
        /// makes "all" the default filter.
        /// </summary>
        private void InitDefaultValues() {
            xmsgIDComboBox.Items.Add(new TextAndValueItem("Все", "all"));
            xmsgIDComboBox.Items.Add(new TextAndValueItem("Доставленные", "deliv"));
            xmsgIDComboBox.Items.Add(new TextAndValueItem("Не доставленные", "noDeliv"));
            xmsgIDComboBox.Items.Add(new TextAndValueItem("Отвергнутые маршрутизатором", "error"));
            xmsgIDComboBox.Items.Add(new TextAndValueItem("Ошибка формирования квитанции", "erCvit"));
            xmsgIDComboBox.Items.Add(new TextAndValueItem("Блокированные", "blocked"));
            xmsgIDComboBox.Items.Add(new TextAndValueItem("Большой интервал между получением и обработкой", "hugeSpan"));
            xmsgIDComboBox.Items.Add(new TextAndValueItem("Ждущие генерации ПДО", "PDwait"));
            xmsgIDComboBox.Items.Add(new TextAndValueItem("Критические ошибки", "critical"));
            xmsgIDComboBox.Items.Add(new TextAndValueItem("Не обработанные", "unprocessed"));
            xmsgIDComboBox.Items.Add(new TextAndValueItem("Ошибочные", "error2"));
            xmsgIDComboBox.Items.Add(new TextAndValueItem("Пересыльные", "relay"));
            xmsgIDComboBox.Items.Add(new TextAndValueItem("Сообщения админу", "toAdmin"));
            xmsgIDComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// A cancelled dialog (null or empty path) leaves the box unchanged; otherwise the raw file
        /// text replaces the box content as it is, and it is only tidied when OK is pressed.
        /// </summary>
        private void fromFileBtn_Click(object sender, EventArgs e) {
            string file = GenericArmGUI.showOpenFileDlg("Выберите файл со списком (X)Message-ID", "Список (X)Message-ID|*.txt");
            if (string.IsNullOrEmpty(file)) return;
            xmsgIDTextBox.Text = File.ReadAllText(file);
        }

        private void fromFileBtn2_Click(object sender, EventArgs e) {
            string file = GenericArmGUI.showOpenFileDlg("Выберите файл со списком имен", "Список имен файлов|*.txt");
            if (string.IsNullOrEmpty(file)) return;
            fileNameTextBox.Text = File.ReadAllText(file);
        }

        /// <summary>
        /// The limit is checked separately for each of the two list boxes, not for their sum.
        /// </summary>
        private const int numConditions = 100;   // Ограничение введд кол-ва условий в полях xmsgID и filename

        private void okButton_Click(object sender, EventArgs e) { }

        /// <summary>
        /// The boxes are rewritten in place, so the user sees the normalized lists that later
        /// checks and the request work from.
        /// </summary>
        protected override void onOKPressing() {
            xmsgIDTextBox.Text = FormatString(xmsgIDTextBox.Text); 
            fileNameTextBox.Text = FormatString(fileNameTextBox.Text);
        }

        /// <summary>
        /// Errors for both boxes are gathered into one message, joined by CRLF, and shown in a
        /// single dialog. The method returns true only when neither box is over the limit.
        /// </summary>
        protected override bool customCheck() {
            string msg = "";
            if (getNumberConditions(xmsgIDTextBox.Text) > numConditions)
                msg += "В поле (X)Message-ID введено более " + numConditions + " условий!";
            if (getNumberConditions(fileNameTextBox.Text) > numConditions) {
                if (!String.IsNullOrEmpty(msg)) msg += "\r\n";
                msg += "В поле Вложение введено более " + numConditions + " условий!";
            }
            if (!String.IsNullOrEmpty(msg)) GenericArmGUI.getInstance().showErrorMessage(msg, "Ошибки формирования запроса");
            return String.IsNullOrEmpty(msg);
        }

        /// <summary>
        /// Empty gives 0, and text without ";" gives 1 even if it spans several lines. Otherwise it
        /// counts the non-empty pieces, so "a;b;;c;" gives 3.
        /// </summary>
        private int getNumberConditions(string s) {
            if (String.IsNullOrEmpty(s)) return 0;
            if (!s.Contains(";")) return 1;
            return s.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Length;
        }

        /// <summary>
        /// Splits on ";", on "\r\n" and on a lone "\n" (how a typed line ends under Mono), trims each
        /// item, drops blanks and joins with a trailing ";". For example, " a ;\r\nb\nc;;" becomes
        /// "a;b;c;", and empty input gives "".
        /// </summary>
        private string FormatString(string text) { // На всякий случай убираем лишние пробелы и ";"
            if (String.IsNullOrEmpty(text)) return "";
            string[] items = text.Split(new string[] { ";", "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            string ret = "";
            foreach (string item in items) {
                string trimmed = item.Trim();
                // A piece made only of spaces passes RemoveEmptyEntries but becomes empty after
                // Trim, so it is dropped here.
                if (String.IsNullOrEmpty(trimmed)) continue;
                ret += trimmed + ";";
            }
            return ret;
        }

    }
}
