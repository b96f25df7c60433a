/*
 * Parameter form for the "ONEWIN" report, placed inside the base report form. It adds a panel of
 * filters: sender and receiver codes, direction, document type, delivery flag, status and EOD
 * protocol. Each filter carries its own XmlTagName (sndCode, rcvCode, direction, docType,
 * deliveredFlag, status, eodState). The constructor always sets DocCode. It builds the controls
 * and fills the combo boxes only when plugins are not being loaded, so the controls are created
 * before InitDefaultValues fills them.
 */
namespace CourierPluginSoedReport
{
    using MelveLin.engine;
    using MelveLin.util;
    using Courier.NET.VisualComponents;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ReportOneWinDocuments : DefaultSoedReportForm
    {
        private Panel panel2;
        private CourierValueComboBox statusComboBox;
        private Label label10;
        private Label label5;
        private CourierValueComboBox delivComboBox;
        private Label label4;
        private CourierValueComboBox docTypeComboBox;
        private Label label11;
        private Label label6;
        private Label label7;
        private CourierValueComboBox directComboBox;
        private CourierTextBox codeToTextBox;
        private CourierTextBox codeFromTextBox;
        private CourierValueComboBox eodStateComboBox;
        private Label label8;
        /// <summary>
        /// No code here assigns this field, so it stays null and Dispose only passes through to the
        /// base class.
        /// </summary>
        private IContainer components = null;

        public ReportOneWinDocuments()
        {
            // Set before the loading check, so DocCode is available even on an instance created
            // during plugin loading without controls.
            base.DocCode = "ONEWIN";
            // While plugins load, every control field stays null; InitDefaultValues must stay
            // inside this branch because it dereferences the combo boxes.
            if (!GenericPluginsManager.pluginsLoadingInProgress)
            {
                this.InitializeComponent();
                this.InitDefaultValues();
            }
        }

        /// <summary>
        /// Each item pairs a caption with a value code. In all five lists the first entry is the
        /// catch-all ("any" or "0"), and SelectedIndex = 0 preselects it, so keep that entry first.
        /// The two code text boxes get no default.
        /// </summary>
        private void InitDefaultValues()
        {
            this.statusComboBox.Items.Add(new TextAndValueItem("Любой", "any"));
            this.statusComboBox.Items.Add(new TextAndValueItem("Без ответа НО", "notDeliv"));
            this.statusComboBox.Items.Add(new TextAndValueItem("Доставлен в НО", "deliv"));
            this.statusComboBox.Items.Add(new TextAndValueItem("Принят НО", "receiveFNS"));
            this.statusComboBox.Items.Add(new TextAndValueItem("Принят ЭОД", "eod_ok"));
            this.statusComboBox.Items.Add(new TextAndValueItem("Требует уточнения", "eod_uu"));
            this.statusComboBox.Items.Add(new TextAndValueItem("Отвергнут ЭОД", "rejected"));
            this.statusComboBox.Items.Add(new TextAndValueItem("Ошибка", "error"));
            this.statusComboBox.SelectedIndex = 0;
            this.eodStateComboBox.Items.Add(new TextAndValueItem("Любой", "any"));
            this.eodStateComboBox.Items.Add(new TextAndValueItem("С протоколом ЭОД", "eodYES"));
            this.eodStateComboBox.Items.Add(new TextAndValueItem("Без протокола ЭОД", "eodNO"));
            this.eodStateComboBox.SelectedIndex = 0;
            // The document type codes are not contiguous (0, 1, 2, 6, 9). Each code travels with
            // its caption, so reordering items changes only the display order.
            this.docTypeComboBox.Items.Add(new TextAndValueItem("Все", "0"));
            this.docTypeComboBox.Items.Add(new TextAndValueItem("НБО", "1"));
            this.docTypeComboBox.Items.Add(new TextAndValueItem("Обращение НП", "2"));
            this.docTypeComboBox.Items.Add(new TextAndValueItem("Запрос по ИОН", "6"));
            this.docTypeComboBox.Items.Add(new TextAndValueItem("Таможенный союз", "9"));
            this.docTypeComboBox.SelectedIndex = 0;
            this.delivComboBox.Items.Add(new TextAndValueItem("Любой", "0"));
            this.delivComboBox.Items.Add(new TextAndValueItem("Доставлено", "deliv"));
            this.delivComboBox.Items.Add(new TextAndValueItem("Не доставлено", "nodeliv"));
            this.delivComboBox.SelectedIndex = 0;
            this.directComboBox.Items.Add(new TextAndValueItem("Любое", "0"));
            this.directComboBox.Items.Add(new TextAndValueItem("Полученные", "1"));
            this.directComboBox.Items.Add(new TextAndValueItem("Отправленные", "2"));
            this.directComboBox.Items.Add(new TextAndValueItem("Внутри домена", "3"));
            this.directComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Disposes the designer container when present, then always lets the base form release its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout sums: the main panel starts at y 49 with height 240, and panel1 starts at 289
        /// with height 47, giving the client height of 336. panel2 is 154 high and docked at the
        /// bottom of the main panel. It starts at y 73, and 73 + 154 = 227, which is where label9
        /// sits. Each SetChildIndex(…, 0) moves a control to the front, so after the four calls the
        /// order is panel2, rcptBox, panelPeriod, label9.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReportOneWinDocuments));
            this.panel2 = new Panel();
            this.eodStateComboBox = new CourierValueComboBox();
            this.label8 = new Label();
            this.codeToTextBox = new CourierTextBox();
            this.codeFromTextBox = new CourierTextBox();
            this.label7 = new Label();
            this.directComboBox = new CourierValueComboBox();
            this.label6 = new Label();
            this.label5 = new Label();
            this.delivComboBox = new CourierValueComboBox();
            this.label4 = new Label();
            this.docTypeComboBox = new CourierValueComboBox();
            this.label11 = new Label();
            this.statusComboBox = new CourierValueComboBox();
            this.label10 = new Label();
            base.mianPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            base.SuspendLayout();
            base.mianPanel.Controls.Add(this.panel2);
            base.mianPanel.Location = new Point(0, 49);
            base.mianPanel.Size = new Size(428, 240);
            base.mianPanel.Controls.SetChildIndex(base.label9, 0);
            base.mianPanel.Controls.SetChildIndex(base.panelPeriod, 0);
            base.mianPanel.Controls.SetChildIndex(base.rcptBox, 0);
            base.mianPanel.Controls.SetChildIndex(this.panel2, 0);
            base.rcptBox.Size = new Size(341, 21);
            base.label9.Location = new Point(0, 227);
            base.panel1.BackColor = Color.Black;
            base.panel1.Location = new Point(0, 289);
            base.panel1.Size = new Size(428, 47);
            this.panel2.Controls.Add(this.eodStateComboBox);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.codeToTextBox);
            this.panel2.Controls.Add(this.codeFromTextBox);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.directComboBox);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.delivComboBox);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.docTypeComboBox);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.statusComboBox);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 73);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(428, 154);
            this.panel2.TabIndex = 27;
            this.eodStateComboBox.BackColor = Color.AntiqueWhite;
            this.eodStateComboBox.CheckPattern = null;
            this.eodStateComboBox.Description = null;
            this.eodStateComboBox.DontCheckEmpty = false;
            this.eodStateComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.eodStateComboBox.FormattingEnabled = true;
            this.eodStateComboBox.IsDocHeader = false;
            this.eodStateComboBox.ItemTextFormat = null;
            this.eodStateComboBox.Location = new Point(125, 125);
            this.eodStateComboBox.Name = "eodStateComboBox";
            this.eodStateComboBox.Reference = null;
            this.eodStateComboBox.Required = false;
            this.eodStateComboBox.RightToLeft = RightToLeft.No;
            this.eodStateComboBox.Size = new Size(151, 21);
            this.eodStateComboBox.TabIndex = 40;
            this.eodStateComboBox.ToolTipText = null;
            this.eodStateComboBox.XmlTagName = "eodState";
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 204);
            this.label8.Location = new Point(25, 128);
            this.label8.Name = "label8";
            this.label8.Size = new Size(99, 13);
            this.label8.TabIndex = 41;
            this.label8.Text = "Протокол ЭОД:";
            this.codeToTextBox.BackColor = Color.AntiqueWhite;
            this.codeToTextBox.CheckPattern = null;
            this.codeToTextBox.DefaultProperty = null;
            this.codeToTextBox.Description = null;
            this.codeToTextBox.DontCheckEmpty = false;
            this.codeToTextBox.IsDocHeader = false;
            this.codeToTextBox.Location = new Point(100, 35);
            this.codeToTextBox.Name = "codeToTextBox";
            this.codeToTextBox.Required = false;
            this.codeToTextBox.Size = new Size(71, 20);
            this.codeToTextBox.TabIndex = 39;
            this.codeToTextBox.ToolTipText = null;
            this.codeToTextBox.TrimTextValue = false;
            this.codeToTextBox.XmlTagName = "rcvCode";
            this.codeFromTextBox.BackColor = Color.AntiqueWhite;
            this.codeFromTextBox.CheckPattern = null;
            this.codeFromTextBox.DefaultProperty = null;
            this.codeFromTextBox.Description = null;
            this.codeFromTextBox.DontCheckEmpty = false;
            this.codeFromTextBox.IsDocHeader = false;
            this.codeFromTextBox.Location = new Point(100, 5);
            this.codeFromTextBox.Name = "codeFromTextBox";
            this.codeFromTextBox.Required = false;
            this.codeFromTextBox.Size = new Size(71, 20);
            this.codeFromTextBox.TabIndex = 38;
            this.codeFromTextBox.ToolTipText = null;
            this.codeFromTextBox.TrimTextValue = false;
            this.codeFromTextBox.XmlTagName = "sndCode";
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 204);
            this.label7.Location = new Point(186, 8);
            this.label7.Name = "label7";
            this.label7.Size = new Size(90, 13);
            this.label7.TabIndex = 36;
            this.label7.Text = "Направление:";
            this.directComboBox.BackColor = Color.AntiqueWhite;
            this.directComboBox.CheckPattern = null;
            this.directComboBox.Description = null;
            this.directComboBox.DontCheckEmpty = false;
            this.directComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.directComboBox.FormattingEnabled = true;
            this.directComboBox.IsDocHeader = false;
            this.directComboBox.ItemTextFormat = null;
            this.directComboBox.Location = new Point(278, 5);
            this.directComboBox.Name = "directComboBox";
            this.directComboBox.Reference = null;
            this.directComboBox.Required = false;
            this.directComboBox.Size = new Size(135, 21);
            this.directComboBox.TabIndex = 37;
            this.directComboBox.ToolTipText = null;
            this.directComboBox.XmlTagName = "direction";
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 204);
            this.label6.Location = new Point(9, 38);
            this.label6.Name = "label6";
            this.label6.Size = new Size(92, 13);
            this.label6.TabIndex = 34;
            this.label6.Text = "Код НО получ:";
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 204);
            this.label5.Location = new Point(15, 8);
            this.label5.Name = "label5";
            this.label5.Size = new Size(86, 13);
            this.label5.TabIndex = 34;
            this.label5.Text = "Код НО отпр:";
            this.delivComboBox.BackColor = Color.AntiqueWhite;
            this.delivComboBox.CheckPattern = null;
            this.delivComboBox.Description = null;
            this.delivComboBox.DontCheckEmpty = false;
            this.delivComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.delivComboBox.FormattingEnabled = true;
            this.delivComboBox.IsDocHeader = false;
            this.delivComboBox.ItemTextFormat = null;
            this.delivComboBox.Location = new Point(125, 65);
            this.delivComboBox.Name = "delivComboBox";
            this.delivComboBox.Reference = null;
            this.delivComboBox.Required = false;
            this.delivComboBox.RightToLeft = RightToLeft.No;
            this.delivComboBox.Size = new Size(151, 21);
            this.delivComboBox.TabIndex = 32;
            this.delivComboBox.ToolTipText = null;
            this.delivComboBox.XmlTagName = "deliveredFlag";
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 204);
            this.label4.Location = new Point(5, 68);
            this.label4.Name = "label4";
            this.label4.Size = new Size(121, 13);
            this.label4.TabIndex = 33;
            this.label4.Text = "Признак доставки:";
            this.docTypeComboBox.BackColor = Color.AntiqueWhite;
            this.docTypeComboBox.CheckPattern = null;
            this.docTypeComboBox.Description = null;
            this.docTypeComboBox.DontCheckEmpty = false;
            this.docTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.docTypeComboBox.FormattingEnabled = true;
            this.docTypeComboBox.IsDocHeader = false;
            this.docTypeComboBox.ItemTextFormat = null;
            this.docTypeComboBox.Location = new Point(278, 35);
            this.docTypeComboBox.Name = "docTypeComboBox";
            this.docTypeComboBox.Reference = null;
            this.docTypeComboBox.Required = false;
            this.docTypeComboBox.RightToLeft = RightToLeft.No;
            this.docTypeComboBox.Size = new Size(135, 21);
            this.docTypeComboBox.TabIndex = 30;
            this.docTypeComboBox.ToolTipText = null;
            this.docTypeComboBox.XmlTagName = "docType";
            this.label11.AutoSize = true;
            this.label11.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 204);
            this.label11.Location = new Point(208, 38);
            this.label11.Name = "label11";
            this.label11.Size = new Size(58, 13);
            this.label11.TabIndex = 31;
            this.label11.Text = "Тип док:";
            this.statusComboBox.BackColor = Color.AntiqueWhite;
            this.statusComboBox.CheckPattern = null;
            this.statusComboBox.Description = null;
            this.statusComboBox.DontCheckEmpty = false;
            this.statusComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.statusComboBox.FormattingEnabled = true;
            this.statusComboBox.IsDocHeader = false;
            this.statusComboBox.ItemTextFormat = null;
            this.statusComboBox.Location = new Point(125, 95);
            this.statusComboBox.Name = "statusComboBox";
            this.statusComboBox.Reference = null;
            this.statusComboBox.Required = false;
            this.statusComboBox.RightToLeft = RightToLeft.No;
            this.statusComboBox.Size = new Size(151, 21);
            this.statusComboBox.TabIndex = 28;
            this.statusComboBox.ToolTipText = null;
            this.statusComboBox.XmlTagName = "status";
            this.label10.AutoSize = true;
            this.label10.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 204);
            this.label10.Location = new Point(70, 98);
            this.label10.Name = "label10";
            this.label10.Size = new Size(51, 13);
            this.label10.TabIndex = 29;
            this.label10.Text = "Статус:";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(428, 336);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "ReportOneWinDocuments";
            this.Text = "Отчет по документам отправленным/полученным по пересылке";
            base.mianPanel.ResumeLayout(false);
            base.mianPanel.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
