// Stand-in for the host's forms and visual components (Courier.NET, .GUI, .VisualComponents, .Properties): main window, viewers, editors, XSLT view.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using Courier.NET.DB;
using Courier.NET.engine;
using Courier.NET.VisualComponents;
using MelveLin.engine;
using MelveLin.GUI;
using MelveLin.util;

namespace Courier.NET.VisualComponents
{
    public interface ICourierAbnBaseForm
    {
        void init(CourierEngine engine);
        /// <summary>Edits the abonent in a modal dialog; true when it was saved.</summary>
        bool edit(CourierAbonent abn);
    }

    public class CourierTextBox : TextBox
    {
        public string CheckPattern { get; set; }
        public string Description { get; set; }
        public string ToolTipText { get; set; }
        public string XmlTagName { get; set; }
        public bool DontCheckEmpty { get; set; }
        public bool IsDocHeader { get; set; }
        public bool Required { get; set; }
        public string DefaultProperty { get; set; }
        public bool TrimTextValue { get; set; }
        public string ExternalXMLField { get; set; }
        public bool ExternalXMLWriteEmpty { get; set; }
        public bool IsExternalXMLAttr { get; set; }
    }

    public class CourierValueComboBox : ComboBox
    {
        public string CheckPattern { get; set; }
        public string Description { get; set; }
        public string ToolTipText { get; set; }
        public string XmlTagName { get; set; }
        public bool DontCheckEmpty { get; set; }
        public bool IsDocHeader { get; set; }
        public bool Required { get; set; }
        public string ItemTextFormat { get; set; }
        public object Reference { get; set; }
    }

    public class CourierCheckBox : CheckBox
    {
        public string CheckPattern { get; set; }
        public string Description { get; set; }
        public string ToolTipText { get; set; }
        public string XmlTagName { get; set; }
        public bool DontCheckEmpty { get; set; }
        public bool IsDocHeader { get; set; }
        public bool Required { get; set; }
    }

    /// <summary>The host's owner-drawn list view; here every part is drawn the default way (the colours are kept only).</summary>
    public class RennefenListView : ListView
    {
        public Color EvenBackColor { get; set; }
        public Color OddBackColor { get; set; }
        public Color SelectedItemColor1 { get; set; }
        public Color SelectedItemColor2 { get; set; }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e) { e.DrawDefault = true; }
        protected override void OnDrawItem(DrawListViewItemEventArgs e) { e.DrawDefault = true; }
        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e) { e.DrawDefault = true; }
    }
}

namespace Courier.NET.Properties
{
    /// <summary>User settings of the program, kept in the user's user.config; the host saves them when it closes.</summary>
    public sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        public static readonly Settings Default = (Settings)Synchronized(new Settings());

        [System.Configuration.UserScopedSetting, System.Configuration.DefaultSettingValue("")]
        public string WebProxyLogin { get { return (string)this["WebProxyLogin"]; } set { this["WebProxyLogin"] = value; } }

        [System.Configuration.UserScopedSetting, System.Configuration.DefaultSettingValue("")]
        public string WebProxyPwd { get { return (string)this["WebProxyPwd"]; } set { this["WebProxyPwd"] = value; } }
    }
}

namespace Courier.NET.GUI
{
    /// <summary>The main window: shows the current user and folder.</summary>
    public class CourierGUI : GenericArmGUI
    {
        public class Folder { public string name; }

        public Folder currentFolder = new Folder { name = "Документы" };
        private ImageList smallIcons = new ImageList();
        private ToolTip toolTip = new ToolTip();

        public static CourierGUI Instance { get { return (CourierGUI)getInstance(); } }

        public CourierGUI()
        {
            Text = "Courier";
        }

        public ImageList getSmallIconImageList() { return smallIcons; }

        public int getSmallIconIndex(string iconFile)
        {
            if (!smallIcons.Images.ContainsKey(iconFile)) smallIcons.Images.Add(iconFile, iconsCache.getIcon(iconFile, 16));
            return smallIcons.Images.IndexOfKey(iconFile);
        }

        public void selectFolder(string folderName)
        {
            currentFolder = new Folder { name = folderName };
            statusLabel.Text = "Пользователь: " + CourierEngine.Instance.User.Name + "; папка: " + folderName;
        }

        /// <summary>The status tooltip shows the signature settings.</summary>
        public void refreshCryptoProItemTooltip()
        {
            CourierEngine e = CourierEngine.Instance;
            toolTip.SetToolTip(statusLabel, "Проверка цепочки сертификатов: " + e.checkCertChain + "; CRL: " + e.CheckCRL + "; CRL онлайн: " + e.CheckCRLOnline);
        }
    }

    public static class XsltDocTransformer
    {
        /// <summary>
        /// Applies xslt/&lt;docType&gt;_&lt;code&gt;.xslt (else xslt/&lt;docType&gt;.xslt) of the program folder to the XML and
        /// writes tmp/view.htm; false (logged) on failure.
        /// </summary>
        public static bool transformDocument(string xml, CourierDocument doc, bool printForm)
        {
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xslt");
                string xsl = Path.Combine(dir, doc.docType + "_" + doc.Code + ".xslt");
                if (!File.Exists(xsl)) xsl = Path.Combine(dir, doc.docType + ".xslt");
                XslCompiledTransform t = new XslCompiledTransform();
                t.Load(xsl);
                XmlDocument src = new XmlDocument();
                src.XmlResolver = null;
                src.LoadXml(xml);
                Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tmp"));
                using (XmlWriter w = XmlWriter.Create(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tmp", "view.htm"), t.OutputSettings))
                    t.Transform(src, w);
                return true;
            }
            catch (Exception e)
            {
                ComitaLogger.error("Ошибка XSLT-преобразования документа " + doc.Id + ": " + e.Message);
                return false;
            }
        }
    }
}

namespace Courier.NET
{
    /// <summary>Document viewer: a tool strip over a web browser.</summary>
    public class ViewDocForm : Form
    {
        protected ToolStripContainer toolStripContainer1 = new ToolStripContainer { Dock = DockStyle.Fill };
        protected ToolStrip toolStrip1 = new ToolStrip();
        public WebBrowser WebBrowser { get; private set; }

        public ViewDocForm()
        {
            WebBrowser = new WebBrowser { Dock = DockStyle.Fill };
            toolStripContainer1.TopToolStripPanel.Controls.Add(toolStrip1);
            toolStripContainer1.ContentPanel.Controls.Add(WebBrowser);
            Controls.Add(toolStripContainer1);
            Size = new Size(800, 600);
            if (Application.OpenForms.Count > 0) Icon = Application.OpenForms[0].Icon;
        }
    }

    /// <summary>
    /// Abonent editor. AbnType, when set, fixes the abonent type. Courier controls added by derived forms to
    /// tabPageMain are kept by XmlTagName in the abonent's parameters.
    /// </summary>
    public class EditAbonentForm : Form, ICourierAbnBaseForm
    {
        protected TabControl tabControl1;
        protected TabPage tabPageMain, tabPageSubAbonents, tabPageUsers, certs;
        protected Panel panel1, panelSubAbn;
        protected Label AbnNameLabel, CodeLabel, subjIdLabel, EmailLabel, typeLabel, nameErrorLabel, codeErrorLabel, emailErrorLabel;
        protected TextBox nameTextBox, codeTextBox, identifierTextBox, emailTextBox;
        protected ComboBox typeComboBox;
        protected CheckBox blockedCheckBox;
        protected CourierEngine engine;
        private string abnType;

        public EditAbonentForm()
        {
            if (GenericPluginsManager.pluginsLoadingInProgress) return;
            tabControl1 = new TabControl { Dock = DockStyle.Fill };
            tabPageMain = new TabPage("Основные");
            tabPageSubAbonents = new TabPage("Подчиненные абоненты");
            tabPageUsers = new TabPage("Пользователи");
            certs = new TabPage("Сертификаты");
            panelSubAbn = new Panel { Dock = DockStyle.Fill };
            tabPageSubAbonents.Controls.Add(panelSubAbn);
            tabControl1.TabPages.AddRange(new TabPage[] { tabPageMain, tabPageSubAbonents, tabPageUsers, certs });
            AbnNameLabel = label("Наименование:", 10); nameTextBox = box(10); nameErrorLabel = error(10);
            CodeLabel = label("Код (ИНН):", 40); codeTextBox = box(40); codeErrorLabel = error(40);
            subjIdLabel = label("Идентификатор:", 70); identifierTextBox = box(70);
            EmailLabel = label("Email:", 100); emailTextBox = box(100); emailErrorLabel = error(100);
            typeLabel = label("Тип:", 130);
            typeComboBox = new ComboBox { Location = new Point(110, 130), Width = 160 };
            blockedCheckBox = new CheckBox { Text = "Заблокирован", Location = new Point(110, 160), AutoSize = true };
            tabPageMain.Controls.AddRange(new Control[] { typeComboBox, blockedCheckBox });
            panel1 = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            Button ok = new Button { Text = "Сохранить", Location = new Point(300, 8), Width = 90 };
            Button cancel = new Button { Text = "Отмена", Location = new Point(400, 8), Width = 90, DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => { if (check()) DialogResult = DialogResult.OK; };
            panel1.Controls.AddRange(new Control[] { ok, cancel });
            Controls.Add(tabControl1);
            Controls.Add(panel1);
            AcceptButton = ok;
            CancelButton = cancel;
            Text = "Абонент";
            ClientSize = new Size(509, 300);
        }

        private Label label(string text, int y)
        {
            Label l = new Label { Text = text, Location = new Point(8, y + 3), AutoSize = true };
            tabPageMain.Controls.Add(l);
            return l;
        }

        private TextBox box(int y)
        {
            TextBox t = new TextBox { Location = new Point(110, y), Width = 160 };
            tabPageMain.Controls.Add(t);
            return t;
        }

        private Label error(int y)
        {
            Label l = new Label { Text = "!", ForeColor = Color.Red, Location = new Point(272, y + 3), AutoSize = true, Visible = false };
            tabPageMain.Controls.Add(l);
            return l;
        }

        /// <summary>The type of the abonents this form edits; null edits any type.</summary>
        public virtual string AbnType
        {
            get { return abnType; }
            set { abnType = value; }
        }

        public void init(CourierEngine engine) { this.engine = engine; }

        private bool check()
        {
            nameErrorLabel.Visible = nameTextBox.Text.Trim() == "";
            codeErrorLabel.Visible = codeTextBox.Text.Trim() == "";
            emailErrorLabel.Visible = emailTextBox.Text.Trim() == "";
            return !nameErrorLabel.Visible && !codeErrorLabel.Visible && !emailErrorLabel.Visible;
        }

        public bool edit(CourierAbonent abn)
        {
            nameTextBox.Text = abn.Name; codeTextBox.Text = abn.code; identifierTextBox.Text = abn.subjectIdentifier;
            emailTextBox.Text = abn.email; blockedCheckBox.Checked = abn.blocked;
            foreach (CourierAbonent a in AGenericDBRecord.getAll<CourierAbonent>(null, "ABN_TYPE"))
                if (!typeComboBox.Items.Contains(a.type)) typeComboBox.Items.Add(a.type);
            typeComboBox.Text = AbnType ?? abn.type;
            typeComboBox.Enabled = AbnType == null;
            foreach (Control c in tabPageMain.Controls)
                if (c is CourierTextBox && ((CourierTextBox)c).XmlTagName != null)
                {
                    XmlElement p = abn.parameters.DocumentElement[((CourierTextBox)c).XmlTagName];
                    c.Text = p == null ? "" : p.InnerText;
                }
            if (ShowDialog() != DialogResult.OK) return false;
            abn.Name = nameTextBox.Text.Trim(); abn.code = codeTextBox.Text.Trim(); abn.subjectIdentifier = identifierTextBox.Text.Trim();
            abn.email = emailTextBox.Text.Trim(); abn.type = typeComboBox.Text; abn.blocked = blockedCheckBox.Checked;
            foreach (Control c in tabPageMain.Controls)
                if (c is CourierTextBox && ((CourierTextBox)c).XmlTagName != null)
                {
                    string tag = ((CourierTextBox)c).XmlTagName;
                    XmlElement p = abn.parameters.DocumentElement[tag] ?? (XmlElement)abn.parameters.DocumentElement.AppendChild(abn.parameters.CreateElement(tag));
                    p.InnerText = c.Text;
                }
            if (abn.Id == 0) abn.insert(); else abn.update();
            return true;
        }
    }

    /// <summary>Edits the name of the logged-in user; login and rights are shown only.</summary>
    public class EditUserForm : Form
    {
        private CourierUser user;
        private TextBox nameBox = new TextBox { Location = new Point(110, 10), Width = 200 };
        private Label info = new Label { Location = new Point(8, 40), AutoSize = true };

        public CourierEngine Engine { get; set; }

        public CourierUser User
        {
            set
            {
                user = value;
                nameBox.Text = value.Name;
                info.Text = "Логин: " + value.login + "; права: 0x" + value.rights.ToString("X");
            }
        }

        public EditUserForm()
        {
            Button ok = new Button { Text = "Сохранить", Location = new Point(130, 70), DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Отмена", Location = new Point(220, 70), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { new Label { Text = "Имя:", Location = new Point(8, 13), AutoSize = true }, nameBox, info, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            Text = "Пользователь";
            ClientSize = new Size(320, 105);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (DialogResult != DialogResult.OK) return;
            user.Name = nameBox.Text.Trim();
            user.update();
        }
    }
}
