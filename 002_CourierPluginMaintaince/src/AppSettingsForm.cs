/*
 * A settings dialog that loads application options from CourierEngine into its controls, lets the
 * user edit them and writes them back. AppSettingsForm_Load checks that the settings file exists
 * and then calls readSettings. The OK and Cancel buttons set normalClose and DialogResult before
 * closing. OnClosing uses those two values to decide whether to call writeSettings, which pushes
 * values into engine settings and runtime properties and then saves the XML document to disk.
 * Certificates selected for the update service are kept as X509Certificate2 objects in the Tag of
 * their read-only text boxes and stored as a comma-joined list of thumbprints.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Security.Cryptography.X509Certificates;

using MelveLin.GUI;
using MelveLin.util;
using MelveLin.w7;
using Courier.NET.engine;
using Courier.NET.GUI;
using Courier.NET.Properties;

namespace CourierPluginMaintaince
{
    /// <summary>
    /// Dialog form whose load and save logic runs through the shared CourierEngine.Instance, not
    /// through state of its own, apart from normalClose and the certificates held in text box tags.
    /// </summary>
    public class AppSettingsForm : GlassedPanelsForm
    {
        /// <summary>
        /// Relative path, so File.Exists in AppSettingsForm_Load and settings.Save in writeSettings
        /// both resolve it against the process's current directory.
        /// </summary>
        private string settingFilePath = @"config\settings.xml";
        /// <summary>
        /// Set to true only by the OK and Cancel buttons and by the missing-file path in Load.
        /// While it is false (the window closed any other way), OnClosing asks the user whether to
        /// save instead of checking DialogResult.
        /// </summary>
        private bool normalClose = false;
        protected Regex hostPattern = new Regex(@"^(http://|)([0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}|[a-z,A-Z,0-9]{1,10}(\.[a-z,A-Z,0-9]{1,10})*):[0-9]{2,5}(|/)$");
        private string oldPort = "";

        public AppSettingsForm()
        {
            InitializeComponent();
            CourierGUI cg = CourierEngine.Instance.getGUI();

            okBtn.Image = GenericArmGUI.OKBtnImg;
            cancelBtn.Image = GenericArmGUI.CancelBtnImg;

            panel1.BackgroundImage = GenericArmGUI.ToolbarGradientImage;
        }

        /// <summary>
        /// Every value is read through CourierEngine.Instance (getSetting, getBoolSetting and its
        /// properties) or Settings.Default.
        /// </summary>
        public void readSettings(XmlDocument settings)
        {
            CourierEngine engine = CourierEngine.Instance;
            // Compared ignoring case because writeSettings stores bool.ToString() here, which
            // yields "True" or "False".
            CheckUpdatesOnStart.Checked = engine.getSetting("OnlineService", "CheckUpdate", "true").Equals("true", StringComparison.OrdinalIgnoreCase);
            UpdateServiceURL.Text = engine.getSetting("OnlineService", "UpdatesURL", "");

            // load certificates
            string pThumbBase64 = engine.getSetting("OnlineService", "SupportCertificate", "");
            // RemoveEmptyEntries turns an empty setting into zero entries, so both certificate
            // boxes stay blank.
            string[] pThumbList = pThumbBase64.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            List<X509Certificate2> certs = new List<X509Certificate2>();
            foreach (string pThumb in pThumbList)
            {
                // Thumbprints not found in the CurrentUser AddressBook store are skipped, so later
                // ones move up. Example: "A,B" with A missing gives certs = [B], and B appears in
                // the first box.
                X509Certificate2 pTCert = CryptUtils.getCertFromStore(pThumb, StoreName.AddressBook, StoreLocation.CurrentUser);
                if (pTCert != null)
                    certs.Add(pTCert);
            }

            loadCertTextBox(UpdatesCertEdit, certs, 0);
            loadCertTextBox(UpdatesCertEdit2, certs, 1);


            CertEnhancedCheck.Checked = engine.checkCertChain;
            CertCRLCheckBox.Checked = engine.CheckCRL;
            checkCRLOnlineBox.Checked = engine.CheckCRLOnline;
            // int.Parse throws on non-numeric text. The control allows only 1 to 100, because
            // Minimum is set to 1 and Maximum keeps its default of 100.
            WarnExireCertDays.Value = int.Parse(engine.getSetting("Cryptography", "CheckCertExpirationBefore", "14"));
            CheckXMLPath.Text = CourierEngine.Instance.CheckXmlPath;
            // Checked unless the stored value is "false" in any letter case.
            usePFRCheckXML.Checked = !engine.getSetting("CheckXML", "enabled").Equals("false",StringComparison.OrdinalIgnoreCase);
            useWizardCheckBox.Checked = (engine.getSetting("GUI", "WizardMode", "true") == "true");
            dontShowCertFormCB.Checked = (engine.getSetting("Cryptography", "AutoChooseCert", "true") == "true");
            MultiUserSQLCEBox.Checked = (engine.getSetting("DataBase", "MultiUser", "false") == "true");
            checkPfrForDoublesCB.Checked = (engine.getSetting("PFR", "CheckForDoubles", "false") == "true");
            string pUseProxy = engine.getSetting("Updater", "UseProxy").ToLower();
            // Maps "true" to 1 (Да), "false" to 2 (Нет) and any other text to 0 (Авто). Assigning
            // SelectedIndex raises SelectedIndexChanged, which enables or disables the proxy
            // fields.
            useProxyComboBox.SelectedIndex = (pUseProxy == "true") ? 1 : ((pUseProxy == "false") ? 2 : 0);
            proxyHostTextBox.Text = engine.getSetting("Updater", "Proxy");
            proxyLoginTextBox.Text = Settings.Default.WebProxyLogin;
            proxyPwdTextBox.Text = Settings.Default.WebProxyPwd;
            FixPINBox.Checked = engine.getBoolSetting("Cryptography", "FixContainerPinPrompt", true);
        }

        /// <summary>
        /// Leaves the box untouched when the list has no entry at index. Otherwise the Tag keeps
        /// the certificate object that writeSettings later reads back.
        /// </summary>
        private void loadCertTextBox(TextBox tb, List<X509Certificate2> certs, int index)
        {
            if (certs.Count > index)
            {
                tb.Text = getCertDescription(certs[index]);
                tb.Tag = certs[index];
            }
        }

        /// <summary>
        /// Parsing happens outside the try. Only the "CN" lookup is guarded, so a subject without
        /// CN falls back to the bare thumbprint.
        /// </summary>
        private string getCertDescription(X509Certificate2 cert)
        {
            Dictionary<string, string> pSubj = LANLENOR.ASN1Parser.parse(cert.Subject);
            try
            {
                return pSubj["CN"] + " (" + cert.Thumbprint + ")";
            }
            catch { return cert.Thumbprint; }
        }

        /// <summary>
        /// Each option is written both to the engine's setting store and, where one exists, to the
        /// matching runtime property, so the current session uses the new value without a restart.
        /// </summary>
        public void writeSettings(XmlDocument settings)
        {
            CourierEngine engine = CourierEngine.Instance;
            engine.setSetting("OnlineService", "CheckUpdate", CheckUpdatesOnStart.Checked.ToString());
            engine.setSetting("OnlineService", "UpdatesURL", UpdateServiceURL.Text);
            engine.UpdatesURL = UpdateServiceURL.Text;

            // Builds "first,second" from whichever boxes hold a certificate. Example: only the
            // second box set gives just its thumbprint with no leading comma. The result matches
            // the format readSettings splits.
            string pThumbs = "";
            if (UpdatesCertEdit.Tag != null)
                pThumbs = (UpdatesCertEdit.Tag as X509Certificate2).Thumbprint;
            if (UpdatesCertEdit2.Tag != null)
            {
                if (pThumbs == "") pThumbs = (UpdatesCertEdit2.Tag as X509Certificate2).Thumbprint;
                else pThumbs = pThumbs + "," + (UpdatesCertEdit2.Tag as X509Certificate2).Thumbprint;
            }
            engine.setSetting("OnlineService", "SupportCertificate", pThumbs);

            engine.setSetting("Cryptography", "CheckCertChain", CertEnhancedCheck.Checked.ToString());
            engine.checkCertChain = CertEnhancedCheck.Checked;
            engine.setSetting("Cryptography", "CheckCRL", CertCRLCheckBox.Checked.ToString());
            engine.CheckCRL = CertCRLCheckBox.Checked;
            engine.setSetting("Cryptography", "CheckCRLOnline", checkCRLOnlineBox.Checked.ToString());
            engine.setSetting("Cryptography", "CheckCertExpirationBefore", WarnExireCertDays.Value.ToString());
            engine.CheckCRLOnline =checkCRLOnlineBox.Checked;
            engine.checkedCertsCache.Clear(); // after any option is changed, recheck cert chains
            CourierEngine.Instance.CheckXmlPath = CheckXMLPath.Text;
            engine.setSetting("CheckXML", "path", CourierEngine.Instance.CheckXmlPath);
            engine.setSetting("CheckXML", "enabled", usePFRCheckXML.Checked ? "true" : "false");
            engine.setSetting("GUI", "WizardMode", useWizardCheckBox.Checked ? "true" : "false");
            engine.setSetting("Cryptography", "AutoChooseCert", dontShowCertFormCB.Checked ? "true" : "false");
            engine.setSetting("DataBase", "MultiUser", MultiUserSQLCEBox.Checked ? "true" : "false");
            engine.setSetting("PFR", "CheckForDoubles", checkPfrForDoublesCB.Checked ? "true" : "false");
            engine.setSetting("Cryptography", "FixContainerPinPrompt", FixPINBox.Checked ? "true" : "false");
            CryptUtils.FixContainerPinPrompt = FixPINBox.Checked;
            // Inverse of the mapping in readSettings: index 0 is stored as "auto", 1 as "true" and
            // 2 as "false".
            engine.setSetting("Updater", "UseProxy", (useProxyComboBox.SelectedIndex == 0) ? "auto" : ((useProxyComboBox.SelectedIndex == 1) ? "true" : "false"));
            engine.setSetting("Updater", "Proxy", proxyHostTextBox.Text);
            Settings.Default.WebProxyLogin = proxyLoginTextBox.Text;
            // The confirmation appears only when a password was typed. Declining it clears the
            // box, so an empty password is stored instead.
            if (!string.IsNullOrEmpty(proxyPwdTextBox.Text))
            {
                if (!CourierGUI.Instance.showWarningDlg("Вы уверены, что хотите запомнить в настройках пароль к Web-proxy?"))
                {
                    proxyPwdTextBox.Text = "";
                }
            }
            Settings.Default.WebProxyPwd = proxyPwdTextBox.Text;
            // The document passed in is saved only after all setSetting calls. OnClosing passes
            // CourierEngine.Instance.Settings.
            settings.Save(settingFilePath);
            // Called after the cryptography options above have been updated.
            engine.getGUI().refreshCryptoProItemTooltip();
        }

        private bool ValidateHost(string host)
        { return hostPattern.Match(host).Success; }

        /// <summary>
        /// If the file is missing, the form closes before any controls are filled.
        /// </summary>
        private void AppSettingsForm_Load(object sender, EventArgs e)
        {
            if (!File.Exists(settingFilePath))
            {
                MessageBox.Show("Не обнаружен файл настрок: " + settingFilePath, "Не найден файл",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Closed without the save prompt: there is nothing read to save.
                normalClose = true;
                Close();
                return;
            }

            // readSettings takes its values from CourierEngine.Instance, not from this empty
            // document.
            readSettings(new XmlDocument());
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // The base handler runs before the save decision.
            base.OnClosing(e);
            if (!normalClose)
            {
                // Choosing OK saves and Cancel discards, but the form closes either way.
                if (DialogResult.OK == MessageBox.Show("Сохранить настройки перед выходом?", "Сохранить настройки.",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                    writeSettings(CourierEngine.Instance.Settings);
            }
            else if (DialogResult == DialogResult.OK)
                writeSettings(CourierEngine.Instance.Settings);
        }

        /// <summary>
        /// Normalizes the proxy address before setting normalClose, so an aborted validation leaves
        /// the form open with the normalized text shown.
        /// </summary>
        private void okBtn_Click(object sender, EventArgs e)
        {
            // check & add proxy tags 
            string pProxyUrl = proxyHostTextBox.Text;
            bool pNotEmptyProxy = !string.IsNullOrEmpty(pProxyUrl);
            // Index 0 (Авто) and 1 (Да) are checked. With Нет the address is neither normalized
            // nor validated.
            if (useProxyComboBox.SelectedIndex < 2)
            {
                if (pNotEmptyProxy && !pProxyUrl.EndsWith("/")) pProxyUrl += "/";
                if (pNotEmptyProxy && !pProxyUrl.StartsWith("http://")) pProxyUrl = "http://" + pProxyUrl;
                proxyHostTextBox.Text = pProxyUrl;
                if (pNotEmptyProxy && !ValidateHost(pProxyUrl))
                    if (!GenericArmGUI.getInstance().showWarningDlg("Имя хоста прокси заполнено некорректно. Все равно желаете продолжить?"))
                        return;
            }
            // Set before Close so that OnClosing takes the DialogResult branch and saves without a
            // second prompt.
            normalClose = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            normalClose = true;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// bool.Parse ignores letter case and surrounding whitespace. Any other text shows a
        /// message and yields false.
        /// </summary>
        private bool BooleanParser(XmlAttribute attr)
        {
            bool retVal = false;
            try
            {
                retVal = bool.Parse(attr.Value);
            }
            catch
            {
                MessageBox.Show("Неверно заполнен атрибут " + attr.Name + " (не верный тип данных)\nПо умолчанию будет присвоен False.",
                    "Ошибка в конфигурационном файле", MessageBoxButtons.OK);
            }

            return retVal;
        }

        /// <summary>
        /// Like BooleanParser, but on failure it falls back to the supplied defValue and names it
        /// in the message.
        /// </summary>
        private int IntParser(XmlAttribute attr, int defValue)
        {
            int retVal = defValue;
            try
            {
                retVal = int.Parse(attr.Value);
            }
            catch
            {
                MessageBox.Show("Неверно заполнен атрибут " + attr.Name + " (не верный тип данных)\nПо умолчанию будет присвоено " + defValue + ".",
                    "Ошибка в конфигурационном файле", MessageBoxButtons.OK);
            }

            return retVal;
        }

        private void chooseCertBtn_Click(object sender, EventArgs e)
        {
            chooseCertificate(UpdatesCertEdit);
        }

        private void chooseCertBtn2_Click(object sender, EventArgs e)
        {
            chooseCertificate(UpdatesCertEdit2);
        }

        /// <summary>
        /// A null result from the dialog leaves both the text and the previously chosen certificate
        /// in the box unchanged.
        /// </summary>
        private void chooseCertificate(TextBox tb)
        {
            SelectCertificateForm scf = new SelectCertificateForm();
            X509Certificate2 pcert = scf.showSelectSingleDialog(StoreName.AddressBook, StoreLocation.CurrentUser);
            if (pcert != null)
            {
                tb.Text = getCertDescription(pcert);
                tb.Tag = pcert;
            }
        }

        /// <summary>
        /// The chosen folder is accepted only if it contains CheckXML.exe. Otherwise a warning is
        /// shown and the old path stays.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog FBD = new FolderBrowserDialog();
            FBD.SelectedPath = CheckXMLPath.Text;
            FBD.Description = "Укажите каталог, в котором расположена программа CheckXML";
            if (FBD.ShowDialog() == DialogResult.OK)
            {
                string path = FBD.SelectedPath;
                if (!File.Exists(path + @"/CheckXML.exe"))
                {
                    GenericArmGUI.getInstance().showWarningMessage("В указанном каталоге не обнаружен файл CheckXML.exe, скорее всего, Вы указали неверный каталог!");
                }
                else
                {
                    CheckXMLPath.Text = path;
                }
            }
        }

        private void useProxyComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // True for auto and yes, and in that case the proxy fields are enabled.
            bool pEnableControls = (useProxyComboBox.SelectedIndex < 2);
            proxyHostTextBox.Enabled = pEnableControls;
            proxyLoginTextBox.Enabled = pEnableControls;
            proxyPwdTextBox.Enabled = pEnableControls;
        }

        /// <summary>
        /// Shows a fixed help text explaining how to fill in the proxy fields.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CourierGUI.Instance.showMessage(
                "Спросите Вашего системного администратора, используется ли выход в Internet через " +
                "proxy-сервер в Вашей организации.\r\n" +
                "Если Вы используете браузер по умолчанию (Internet Explorer), то достаточно выбрать " +
                "режим использования прокси (да/нет), все остальные параметры будут настроены автоматически (" +
                "программа спросит логин и пароль), и заполнять их вручную НЕ НУЖНО.\r\n" +
                "Если Вы пользуетесь другими браузерами, попросите Вашего сисадмина вписать адрес прокси в формате " +
                "host:port, например: proxy.mycompany.lan:3128.\r\n" +
                "Опционально, вы можете указать логин и пароль к прокси - делайте это лишь в том случае, если " +
                "доступ к Вашему компьютеру есть только у Вас!");
        }

        #region Windows Form Designer generated code
        private System.Windows.Forms.GroupBox UpdateServiceBox;
        private System.Windows.Forms.GroupBox SecurityBox;
        private System.Windows.Forms.TextBox UpdateServiceURL;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button chooseCertBtn;
        private System.Windows.Forms.TextBox UpdatesCertEdit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox CheckUpdatesOnStart;
        private System.Windows.Forms.CheckBox CertCRLCheckBox;
        private System.Windows.Forms.CheckBox CertEnhancedCheck;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown WarnExireCertDays;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Button okBtn;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button chooseCertBtn2;
        private System.Windows.Forms.TextBox UpdatesCertEdit2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkCRLOnlineBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox usePFRCheckXML;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox CheckXMLPath;
        private System.Windows.Forms.CheckBox dontShowCertFormCB;
        private System.Windows.Forms.CheckBox useWizardCheckBox;
        private System.Windows.Forms.CheckBox MultiUserSQLCEBox;
        private System.Windows.Forms.CheckBox checkPfrForDoublesCB;
        private System.Windows.Forms.GroupBox proxyBox;
        private System.Windows.Forms.TextBox proxyPwdTextBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox proxyLoginTextBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox proxyHostTextBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox useProxyComboBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.ToolTip toolTip3;
        private System.Windows.Forms.CheckBox FixPINBox;
        /// <summary>
        /// This container owns the three tooltips created in InitializeComponent and is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Controls docked Top are added in reverse order, so the update box
        /// ends up above the proxy box, which sits above the security box. groupBox1 fills the
        /// remaining space above the bottom button panel. The designer defaults, FixPINBox checked
        /// and a 14-day warning, match the defaults readSettings uses.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppSettingsForm));
            this.UpdateServiceBox = new System.Windows.Forms.GroupBox();
            this.UpdateServiceURL = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chooseCertBtn2 = new System.Windows.Forms.Button();
            this.chooseCertBtn = new System.Windows.Forms.Button();
            this.UpdatesCertEdit2 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.UpdatesCertEdit = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.CheckUpdatesOnStart = new System.Windows.Forms.CheckBox();
            this.SecurityBox = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.checkCRLOnlineBox = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.WarnExireCertDays = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.CertCRLCheckBox = new System.Windows.Forms.CheckBox();
            this.CertEnhancedCheck = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.okBtn = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.FixPINBox = new System.Windows.Forms.CheckBox();
            this.MultiUserSQLCEBox = new System.Windows.Forms.CheckBox();
            this.dontShowCertFormCB = new System.Windows.Forms.CheckBox();
            this.useWizardCheckBox = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.CheckXMLPath = new System.Windows.Forms.TextBox();
            this.checkPfrForDoublesCB = new System.Windows.Forms.CheckBox();
            this.usePFRCheckXML = new System.Windows.Forms.CheckBox();
            this.proxyBox = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label10 = new System.Windows.Forms.Label();
            this.useProxyComboBox = new System.Windows.Forms.ComboBox();
            this.proxyPwdTextBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.proxyLoginTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.proxyHostTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip3 = new System.Windows.Forms.ToolTip(this.components);
            this.UpdateServiceBox.SuspendLayout();
            this.SecurityBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WarnExireCertDays)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.proxyBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // UpdateServiceBox
            // 
            this.UpdateServiceBox.Controls.Add(this.UpdateServiceURL);
            this.UpdateServiceBox.Controls.Add(this.label2);
            this.UpdateServiceBox.Controls.Add(this.chooseCertBtn2);
            this.UpdateServiceBox.Controls.Add(this.chooseCertBtn);
            this.UpdateServiceBox.Controls.Add(this.UpdatesCertEdit2);
            this.UpdateServiceBox.Controls.Add(this.label5);
            this.UpdateServiceBox.Controls.Add(this.UpdatesCertEdit);
            this.UpdateServiceBox.Controls.Add(this.label1);
            this.UpdateServiceBox.Controls.Add(this.CheckUpdatesOnStart);
            this.UpdateServiceBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.UpdateServiceBox.Location = new System.Drawing.Point(0, 0);
            this.UpdateServiceBox.Name = "UpdateServiceBox";
            this.UpdateServiceBox.Size = new System.Drawing.Size(603, 129);
            this.UpdateServiceBox.TabIndex = 0;
            this.UpdateServiceBox.TabStop = false;
            this.UpdateServiceBox.Text = "Настройки Службы Обновлений";
            // 
            // UpdateServiceURL
            // 
            this.UpdateServiceURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.UpdateServiceURL.Location = new System.Drawing.Point(191, 42);
            this.UpdateServiceURL.Name = "UpdateServiceURL";
            this.UpdateServiceURL.Size = new System.Drawing.Size(400, 20);
            this.UpdateServiceURL.TabIndex = 5;
            this.toolTip1.SetToolTip(this.UpdateServiceURL, "Адрес сайта Службы Обновлений\n(как правило, настроен уже при установке, Вам не сл" +
                    "едует менять данную настройку самостоятельно)");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(47, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(138, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Сайт Службы Поддержки:";
            // 
            // chooseCertBtn2
            // 
            this.chooseCertBtn2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chooseCertBtn2.Location = new System.Drawing.Point(516, 92);
            this.chooseCertBtn2.Name = "chooseCertBtn2";
            this.chooseCertBtn2.Size = new System.Drawing.Size(75, 23);
            this.chooseCertBtn2.TabIndex = 3;
            this.chooseCertBtn2.Text = "Выбрать";
            this.chooseCertBtn2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.chooseCertBtn2, "Старый сертификат, которым подписаны обновления\n(для случаев, когда Вы не устано" +
                    "вили старое обновление, а сертификат службы поддержки сменился).\nНе меняйте эту" +
                    " настройку самостоятельно!");
            this.chooseCertBtn2.UseVisualStyleBackColor = true;
            this.chooseCertBtn2.Click += new System.EventHandler(this.chooseCertBtn2_Click);
            // 
            // chooseCertBtn
            // 
            this.chooseCertBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chooseCertBtn.Location = new System.Drawing.Point(516, 66);
            this.chooseCertBtn.Name = "chooseCertBtn";
            this.chooseCertBtn.Size = new System.Drawing.Size(75, 23);
            this.chooseCertBtn.TabIndex = 3;
            this.chooseCertBtn.Text = "Выбрать";
            this.chooseCertBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.chooseCertBtn, "Сертификат, которым подписаны обновления, для проверки их целостности и аутентичн" +
                    "ости.\nНе меняйте эту настройку самостоятельно!");
            this.chooseCertBtn.UseVisualStyleBackColor = true;
            this.chooseCertBtn.Click += new System.EventHandler(this.chooseCertBtn_Click);
            // 
            // UpdatesCertEdit2
            // 
            this.UpdatesCertEdit2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.UpdatesCertEdit2.ForeColor = System.Drawing.Color.Blue;
            this.UpdatesCertEdit2.Location = new System.Drawing.Point(191, 94);
            this.UpdatesCertEdit2.Name = "UpdatesCertEdit2";
            this.UpdatesCertEdit2.ReadOnly = true;
            this.UpdatesCertEdit2.Size = new System.Drawing.Size(319, 20);
            this.UpdatesCertEdit2.TabIndex = 2;
            this.toolTip1.SetToolTip(this.UpdatesCertEdit2, "Старый сертификат, которым подписаны обновления\n(для случаев, когда Вы не устано" +
                    "вили старое обновление, а сертификат службы поддержки сменился).\nНе меняйте эту" +
                    " настройку самостоятельно!");
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(10, 92);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(175, 30);
            this.label5.TabIndex = 1;
            this.label5.Text = "Старый сертификат Службы Поддержки:";
            // 
            // UpdatesCertEdit
            // 
            this.UpdatesCertEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.UpdatesCertEdit.ForeColor = System.Drawing.Color.Blue;
            this.UpdatesCertEdit.Location = new System.Drawing.Point(191, 68);
            this.UpdatesCertEdit.Name = "UpdatesCertEdit";
            this.UpdatesCertEdit.ReadOnly = true;
            this.UpdatesCertEdit.Size = new System.Drawing.Size(319, 20);
            this.UpdatesCertEdit.TabIndex = 2;
            this.toolTip1.SetToolTip(this.UpdatesCertEdit, "Сертификат, которым подписаны обновления, для проверки их целостности и аутентичн" +
                    "ости.\nНе меняйте эту настройку самостоятельно!");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(175, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Сертификат Службы Поддержки:";
            // 
            // CheckUpdatesOnStart
            // 
            this.CheckUpdatesOnStart.AutoSize = true;
            this.CheckUpdatesOnStart.Location = new System.Drawing.Point(6, 19);
            this.CheckUpdatesOnStart.Name = "CheckUpdatesOnStart";
            this.CheckUpdatesOnStart.Size = new System.Drawing.Size(305, 17);
            this.CheckUpdatesOnStart.TabIndex = 0;
            this.CheckUpdatesOnStart.Text = "Проверять наличие обновлений и новостей при старте";
            this.toolTip1.SetToolTip(this.CheckUpdatesOnStart, "При наличии постоянного доступа в Internet, при каждом старте приложения проверя" +
                    "ет, не появились ли новые версии программы.\nРекомендуем включить эту опцию, чт" +
                    "обы иметь актуальную версию ПО");
            this.CheckUpdatesOnStart.UseVisualStyleBackColor = true;
            // 
            // SecurityBox
            // 
            this.SecurityBox.Controls.Add(this.label6);
            this.SecurityBox.Controls.Add(this.checkCRLOnlineBox);
            this.SecurityBox.Controls.Add(this.label4);
            this.SecurityBox.Controls.Add(this.WarnExireCertDays);
            this.SecurityBox.Controls.Add(this.label3);
            this.SecurityBox.Controls.Add(this.CertCRLCheckBox);
            this.SecurityBox.Controls.Add(this.CertEnhancedCheck);
            this.SecurityBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.SecurityBox.Location = new System.Drawing.Point(0, 225);
            this.SecurityBox.Name = "SecurityBox";
            this.SecurityBox.Size = new System.Drawing.Size(603, 157);
            this.SecurityBox.TabIndex = 1;
            this.SecurityBox.TabStop = false;
            this.SecurityBox.Text = "Настройки безопасности";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.AntiqueWhite;
            this.label6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.ForeColor = System.Drawing.Color.Brown;
            this.label6.Location = new System.Drawing.Point(3, 111);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(597, 43);
            this.label6.TabIndex = 6;
            this.label6.Text = resources.GetString("label6.Text");
            // 
            // checkCRLOnlineBox
            // 
            this.checkCRLOnlineBox.AutoSize = true;
            this.checkCRLOnlineBox.Location = new System.Drawing.Point(12, 65);
            this.checkCRLOnlineBox.Name = "checkCRLOnlineBox";
            this.checkCRLOnlineBox.Size = new System.Drawing.Size(328, 17);
            this.checkCRLOnlineBox.TabIndex = 5;
            this.checkCRLOnlineBox.Text = "Проверка CRL Online (запрос списка отзыва через Internet)";
            this.toolTip2.SetToolTip(this.checkCRLOnlineBox, "Автообновление списка отозванных сертификатов Online\n(проконсультируйтесь в Служб" +
                    "е Поддержки, поддерживается ли данная опция Вашим УЦ!)");
            this.checkCRLOnlineBox.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(394, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "дней";
            // 
            // WarnExireCertDays
            // 
            this.WarnExireCertDays.Location = new System.Drawing.Point(345, 88);
            this.WarnExireCertDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.WarnExireCertDays.Name = "WarnExireCertDays";
            this.WarnExireCertDays.ReadOnly = true;
            this.WarnExireCertDays.Size = new System.Drawing.Size(43, 20);
            this.WarnExireCertDays.TabIndex = 3;
            this.WarnExireCertDays.Value = new decimal(new int[] {
            14,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(333, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Предупреждать об истечении срока действия сертификатов за:";
            // 
            // CertCRLCheckBox
            // 
            this.CertCRLCheckBox.AutoSize = true;
            this.CertCRLCheckBox.Location = new System.Drawing.Point(12, 42);
            this.CertCRLCheckBox.Name = "CertCRLCheckBox";
            this.CertCRLCheckBox.Size = new System.Drawing.Size(297, 17);
            this.CertCRLCheckBox.TabIndex = 1;
            this.CertCRLCheckBox.Text = "Проверка по CRL (списку отозванных сертификатов)";
            this.toolTip2.SetToolTip(this.CertCRLCheckBox, "Проверка по списку отозванных сертификатов\n(рекомендуется включать лишь при возмо" +
                    "жности регулярного обновления данного списка)");
            this.CertCRLCheckBox.UseVisualStyleBackColor = true;
            // 
            // CertEnhancedCheck
            // 
            this.CertEnhancedCheck.AutoSize = true;
            this.CertEnhancedCheck.Location = new System.Drawing.Point(12, 19);
            this.CertEnhancedCheck.Name = "CertEnhancedCheck";
            this.CertEnhancedCheck.Size = new System.Drawing.Size(335, 17);
            this.CertEnhancedCheck.TabIndex = 0;
            this.CertEnhancedCheck.Text = "Улучшенная проверка сертификатов (по цепочке издателей)";
            this.toolTip2.SetToolTip(this.CertEnhancedCheck, "Все сертификаты будут проверяться по цепочке издателей\n(УДЦ, корневой УЦ) - реко" +
                    "мендуется держать включенной");
            this.CertEnhancedCheck.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.cancelBtn);
            this.panel1.Controls.Add(this.okBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 567);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(603, 37);
            this.panel1.TabIndex = 3;
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.Location = new System.Drawing.Point(516, 6);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 1;
            this.cancelBtn.Text = "Отмена";
            this.cancelBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // okBtn
            // 
            this.okBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.okBtn.Location = new System.Drawing.Point(435, 6);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.TabIndex = 0;
            this.okBtn.Text = "ОК";
            this.okBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.FixPINBox);
            this.groupBox1.Controls.Add(this.MultiUserSQLCEBox);
            this.groupBox1.Controls.Add(this.dontShowCertFormCB);
            this.groupBox1.Controls.Add(this.useWizardCheckBox);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.CheckXMLPath);
            this.groupBox1.Controls.Add(this.checkPfrForDoublesCB);
            this.groupBox1.Controls.Add(this.usePFRCheckXML);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 382);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(603, 185);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Дополнительно";
            // 
            // FixPINBox
            // 
            this.FixPINBox.AutoSize = true;
            this.FixPINBox.Checked = true;
            this.FixPINBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.FixPINBox.Location = new System.Drawing.Point(12, 160);
            this.FixPINBox.Name = "FixPINBox";
            this.FixPINBox.Size = new System.Drawing.Size(466, 17);
            this.FixPINBox.TabIndex = 5;
            this.FixPINBox.Text = "Не выводить окно ввода PIN (снимите флажок, если имеются проблемы с подписью!)";
            this.toolTip3.SetToolTip(this.FixPINBox, "Не открывать окно ввода PIN при каждой криптооперации.\r\nЕсли Вы случайно ввели и " +
                    "запомнили ошибочный PIN, то решить проблему поможет временное снятие этого флаж" +
                    "ка.");
            this.FixPINBox.UseVisualStyleBackColor = true;
            // 
            // MultiUserSQLCEBox
            // 
            this.MultiUserSQLCEBox.AutoSize = true;
            this.MultiUserSQLCEBox.Location = new System.Drawing.Point(12, 137);
            this.MultiUserSQLCEBox.Name = "MultiUserSQLCEBox";
            this.MultiUserSQLCEBox.Size = new System.Drawing.Size(433, 17);
            this.MultiUserSQLCEBox.TabIndex = 4;
            this.MultiUserSQLCEBox.Text = "Выбор пользователя при работе с SQL CE (мультилогин в БД без авторизации)";
            this.toolTip3.SetToolTip(this.MultiUserSQLCEBox, "Используйте только в том случае,\nесли несколько пользователей с разными логинам" +
                    "и и областью видимости работают с одной базой SQLCE (не рекомендуется)");
            this.MultiUserSQLCEBox.UseVisualStyleBackColor = true;
            // 
            // dontShowCertFormCB
            // 
            this.dontShowCertFormCB.AutoSize = true;
            this.dontShowCertFormCB.Location = new System.Drawing.Point(12, 114);
            this.dontShowCertFormCB.Name = "dontShowCertFormCB";
            this.dontShowCertFormCB.Size = new System.Drawing.Size(445, 17);
            this.dontShowCertFormCB.TabIndex = 3;
            this.dontShowCertFormCB.Text = "Не показывать окно выбора сертификата, если имеется только один сертификат";
            this.toolTip3.SetToolTip(this.dontShowCertFormCB, "Если у текущего пользователя только один активный сертификат,\nне выдавать окошко" +
                    " выбора сертификатов");
            this.dontShowCertFormCB.UseVisualStyleBackColor = true;
            // 
            // useWizardCheckBox
            // 
            this.useWizardCheckBox.AutoSize = true;
            this.useWizardCheckBox.Location = new System.Drawing.Point(12, 91);
            this.useWizardCheckBox.Name = "useWizardCheckBox";
            this.useWizardCheckBox.Size = new System.Drawing.Size(432, 17);
            this.useWizardCheckBox.TabIndex = 3;
            this.useWizardCheckBox.Text = "Использовать облегченный режим работы с документами (режим Помощника)";
            this.toolTip3.SetToolTip(this.useWizardCheckBox, "При импорте или создании файла, сразу запускать Мастер Упрощенной Отправки");
            this.useWizardCheckBox.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(516, 40);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Выбрать";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // CheckXMLPath
            // 
            this.CheckXMLPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.CheckXMLPath.Location = new System.Drawing.Point(6, 42);
            this.CheckXMLPath.Name = "CheckXMLPath";
            this.CheckXMLPath.Size = new System.Drawing.Size(504, 20);
            this.CheckXMLPath.TabIndex = 1;
            this.toolTip3.SetToolTip(this.CheckXMLPath, "Укажите путь к программе CheckXML");
            // 
            // checkPfrForDoublesCB
            // 
            this.checkPfrForDoublesCB.AutoSize = true;
            this.checkPfrForDoublesCB.Location = new System.Drawing.Point(12, 68);
            this.checkPfrForDoublesCB.Name = "checkPfrForDoublesCB";
            this.checkPfrForDoublesCB.Size = new System.Drawing.Size(194, 17);
            this.checkPfrForDoublesCB.TabIndex = 0;
            this.checkPfrForDoublesCB.Text = "Проверять на дубли файлы ПФР";
            this.toolTip3.SetToolTip(this.checkPfrForDoublesCB, "Отсеивать дубликаты по именам");
            this.checkPfrForDoublesCB.UseVisualStyleBackColor = true;
            // 
            // usePFRCheckXML
            // 
            this.usePFRCheckXML.AutoSize = true;
            this.usePFRCheckXML.Location = new System.Drawing.Point(12, 19);
            this.usePFRCheckXML.Name = "usePFRCheckXML";
            this.usePFRCheckXML.Size = new System.Drawing.Size(278, 17);
            this.usePFRCheckXML.TabIndex = 0;
            this.usePFRCheckXML.Text = "Проверять сведения ПФР с помощью CheckXML";
            this.toolTip3.SetToolTip(this.usePFRCheckXML, "Использовать программу CheckXML при импорте сведений ПФР\n(должна быть установлен" +
                    "а, проверки могут быть долгими!)");
            this.usePFRCheckXML.UseVisualStyleBackColor = true;
            // 
            // proxyBox
            // 
            this.proxyBox.Controls.Add(this.label11);
            this.proxyBox.Controls.Add(this.linkLabel1);
            this.proxyBox.Controls.Add(this.label10);
            this.proxyBox.Controls.Add(this.useProxyComboBox);
            this.proxyBox.Controls.Add(this.proxyPwdTextBox);
            this.proxyBox.Controls.Add(this.label9);
            this.proxyBox.Controls.Add(this.proxyLoginTextBox);
            this.proxyBox.Controls.Add(this.label8);
            this.proxyBox.Controls.Add(this.proxyHostTextBox);
            this.proxyBox.Controls.Add(this.label7);
            this.proxyBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.proxyBox.Location = new System.Drawing.Point(0, 129);
            this.proxyBox.Name = "proxyBox";
            this.proxyBox.Size = new System.Drawing.Size(603, 96);
            this.proxyBox.TabIndex = 5;
            this.proxyBox.TabStop = false;
            this.proxyBox.Text = "Настройки прокси для загрузки обновлений";
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.AntiqueWhite;
            this.label11.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label11.ForeColor = System.Drawing.Color.Brown;
            this.label11.Location = new System.Drawing.Point(3, 80);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(597, 13);
            this.label11.TabIndex = 7;
            this.label11.Text = "Используется, если выход в Internet в Вашей организации осуществляется через прок" +
                "си\n(проконсультируйтесь с Вашим сисадмином)";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(6, 67);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(221, 13);
            this.linkLabel1.TabIndex = 5;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Как настроить обновление через прокси?";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(122, 13);
            this.label10.TabIndex = 4;
            this.label10.Text = "Использовать прокси:";
            // 
            // useProxyComboBox
            // 
            this.useProxyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.useProxyComboBox.Items.AddRange(new object[] {
            "Авто",
            "Да",
            "Нет"});
            this.useProxyComboBox.Location = new System.Drawing.Point(140, 17);
            this.useProxyComboBox.Name = "useProxyComboBox";
            this.useProxyComboBox.Size = new System.Drawing.Size(174, 21);
            this.useProxyComboBox.TabIndex = 3;
            this.toolTip1.SetToolTip(this.useProxyComboBox, "Нужно ли использовать Web-proxy для доступа к сайту обновлений");
            this.useProxyComboBox.SelectedIndexChanged += new System.EventHandler(this.useProxyComboBox_SelectedIndexChanged);
            // 
            // proxyPwdTextBox
            // 
            this.proxyPwdTextBox.Location = new System.Drawing.Point(376, 44);
            this.proxyPwdTextBox.Name = "proxyPwdTextBox";
            this.proxyPwdTextBox.Size = new System.Drawing.Size(134, 20);
            this.proxyPwdTextBox.TabIndex = 2;
            this.toolTip1.SetToolTip(this.proxyPwdTextBox, "Пароль к Web-proxy.\nЕсли оставить поле незаполненным (при заполненном логине),\n" +
                    "АРМ будет спрашивать его при каждом старте (это безопаснее).");
            this.proxyPwdTextBox.UseSystemPasswordChar = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(320, 47);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 13);
            this.label9.TabIndex = 1;
            this.label9.Text = "Пароль:";
            this.toolTip1.SetToolTip(this.label9, "Пароль к Web-proxy.\nЕсли оставить поле незаполненным (при заполненном логине),\n" +
                    "АРМ будет спрашивать его при каждом старте (это безопаснее).");
            // 
            // proxyLoginTextBox
            // 
            this.proxyLoginTextBox.Location = new System.Drawing.Point(376, 16);
            this.proxyLoginTextBox.Name = "proxyLoginTextBox";
            this.proxyLoginTextBox.Size = new System.Drawing.Size(134, 20);
            this.proxyLoginTextBox.TabIndex = 2;
            this.toolTip1.SetToolTip(this.proxyLoginTextBox, "Если Web-proxy использует авторизацию, введите Ваш логин\n(тот же, что в настройк" +
                    "ах веб-браузера)");
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(327, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "Логин:";
            this.toolTip1.SetToolTip(this.label8, "Если Web-proxy использует авторизацию, введите Ваш логин\n(тот же, что в настройк" +
                    "ах веб-браузера)");
            // 
            // proxyHostTextBox
            // 
            this.proxyHostTextBox.Location = new System.Drawing.Point(140, 44);
            this.proxyHostTextBox.Name = "proxyHostTextBox";
            this.proxyHostTextBox.Size = new System.Drawing.Size(174, 20);
            this.proxyHostTextBox.TabIndex = 2;
            this.toolTip1.SetToolTip(this.proxyHostTextBox, resources.GetString("proxyHostTextBox.ToolTip"));
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(54, 47);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Адрес прокси:";
            this.toolTip1.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // toolTip1
            // 
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip1.ToolTipTitle = "Настройка обновлений";
            // 
            // toolTip2
            // 
            this.toolTip2.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
            this.toolTip2.ToolTipTitle = "Настройки криптографии (влияют на безопасность!)";
            // 
            // toolTip3
            // 
            this.toolTip3.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip3.ToolTipTitle = "Дополнительные настройки";
            // 
            // AppSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(603, 604);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.SecurityBox);
            this.Controls.Add(this.proxyBox);
            this.Controls.Add(this.UpdateServiceBox);
            this.GlassBottomPanel = this.panel1;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsGlassEnabled = true;
            this.Name = "AppSettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Настройки приложения";
            this.Load += new System.EventHandler(this.AppSettingsForm_Load);
            this.UpdateServiceBox.ResumeLayout(false);
            this.UpdateServiceBox.PerformLayout();
            this.SecurityBox.ResumeLayout(false);
            this.SecurityBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WarnExireCertDays)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.proxyBox.ResumeLayout(false);
            this.proxyBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
