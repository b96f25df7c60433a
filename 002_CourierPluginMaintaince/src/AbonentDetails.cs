/*
 * Collects one abonent's data and inserts it as a new CourierAbonent record. Callers set
 * ImportMode and PathString before showing the form. In old-profile mode, ImportAbonent fills the
 * fields from an account and its private.ini. In certificate mode, the Shown handler reads a
 * certificate file, asking for one if no path is set, and closes the form on failure. Saving
 * checks that name and code are filled, inserts the record, sets SaveResult and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MelveLin.GUI;
using MelveLin.util;
using Courier.NET.DB;
using Courier.NET.engine;
using CourierPluginMaintaince.LANLENOR;

namespace CourierPluginMaintaince
{
    /// <summary>
    /// Карточка импортируемого абонента: данные из профиля старого АРМ НП или из сертификата удостоверяющего центра
    /// </summary>
    public partial class AbonentDetails : Form
    {
        private int importMode = 0;
        private string pathString;
        private bool saveResult = false;

        public AbonentDetails()
        {
            InitializeComponent();
            cancelBtn.Image = GenericArmGUI.CancelBtnImg;
            saveDataBtn.Image = GenericArmGUI.OKBtnImg;
            panel1.BackgroundImage = GenericArmGUI.ToolbarGradientImage;
            // The icon is taken from the first open application form, if there is any.
            if (Application.OpenForms.Count > 0) Icon = Application.OpenForms[0].Icon;

            //Тип абонента
            typeComboBox.Items.Add(new TextAndValueItem("НП", "Налогоплательщик"));
            // The selected item's value becomes abonent.type on save; selecting index 0 here means
            // the cast in saveDataBtn_Click always has an item.
            typeComboBox.Items.Add(new TextAndValueItem("НО", "НО"));
            typeComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Режим импорта (ImportOldAccounts.LANLENOR_MODE, ImportOldAccounts.ARMNP_MODE)
        /// </summary>
        public int ImportMode
        {
            get { return importMode; }
            set { importMode = value; }
        }

        /// <summary>
        /// Файл сертификата (LANLENOR) или путь к accounts.ini старого АРМ НП (ARMNP)
        /// </summary>
        public string PathString
        {
            get { return pathString; }
            set { pathString = value; }
        }

        /// <summary>
        /// Абонент сохранен
        /// </summary>
        public bool SaveResult
        {
            get { return saveResult; }
        }

        /// <summary>
        /// Заполнение карточки по профилю старого АРМ НП. false - каталог профиля не найден, карточка не показывается
        /// </summary>
        public bool ImportAbonent(Account acc)
        {
            char ds = Path.DirectorySeparatorChar;
            // The profile file sits beside the ini given in PathString: for PathString
            // "dir/accounts.ini" and account "A1", it is "dir/accounts/A1/private.ini".
            string privateIniPath = Directory.GetParent(PathString).ToString() + ds + "accounts" + ds + acc.Code + ds + "private.ini";
            if (!File.Exists(privateIniPath))
                return false;

            Dictionary<string, string> section = ImportDocs.ReadBlockFromConfig(privateIniPath, "INFO");
            // The TAXCODE value from the INFO block replaces acc.TaxCode only when the key is
            // present; otherwise the account's own value is shown.
            if (section.ContainsKey("TAXCODE"))
                acc.TaxCode = section["TAXCODE"];

            // отбросим признак выбора отчета или документооброта
            string abnCode = acc.Code;
            // Only the text before the first underscore is kept, e.g. "7701_2" becomes "7701";
            // this code fills both the code and the identifier fields.
            if (abnCode.Contains("_"))
                abnCode = abnCode.Substring(0, abnCode.IndexOf("_"));

            nameTextBox.Text = acc.Name;
            codeTextBox.Text = abnCode;
            identifierTextBox.Text = abnCode;
            infoLbl.Text = "Аккаунт: " + acc.Code + "\r\nКод НО: " + acc.TaxCode;
            return true;
        }

        /// <summary>
        /// Заполнение карточки по сертификату из ответа удостоверяющего центра
        /// </summary>
        private void ImportCertificate()
        {
            if (string.IsNullOrEmpty(PathString))
                PathString = GenericArmGUI.showOpenFileDlg("Выберите файл сертификата удостоверяющего центра", "Сертификаты|*.cer;*.crt;*.pem|Все файлы|*.*");
            // An empty path after the dialog closes the form before anything is read, so
            // SaveResult stays false.
            if (string.IsNullOrEmpty(PathString))
            {
                Close();
                return;
            }

            TaxAbnCert cert;
            try
            {
                // A file that cannot be read or parsed as a certificate is reported and the form
                // closes.
                cert = new TaxAbnCert(File.ReadAllBytes(PathString), false, 0, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Не удалось прочитать сертификат " + PathString + "\r\n" + ex.Message, "Ошибка импорта", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }

            nameTextBox.Text = cert.Company;
            emailTextBox.Text = cert.Email;
            // The position is appended only when it is not empty; the validity dates use the
            // day.month.year pattern.
            infoLbl.Text = "Владелец: " + cert.FIO + (cert.Position == "" ? "" : ", " + cert.Position)
                + "\r\nДействителен: с " + cert.NotBefore.ToString("dd.MM.yyyy") + " по " + cert.NotAfter.ToString("dd.MM.yyyy")
                + "\r\nОтпечаток: " + cert.Thumb;
        }

        private void AbonentDetails_Shown(object sender, EventArgs e)
        {
            // Runs on Shown, not in the constructor, because ImportMode and PathString are set
            // after construction and Close needs a displayed form.
            if (ImportMode == ImportOldAccounts.LANLENOR_MODE)
                ImportCertificate();
        }

        /// <summary>
        /// Сохранение абонента
        /// </summary>
        private void saveDataBtn_Click(object sender, EventArgs e)
        {
            // Only name and code are required; email and identifier may be empty and are stored
            // trimmed.
            if (nameTextBox.Text.Trim() == "" || codeTextBox.Text.Trim() == "")
            {
                MessageBox.Show("Заполните наименование и код абонента!", "Не заполнены данные", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            CourierAbonent abonent = new CourierAbonent(CourierEngine.Instance.getDBConnection());
            abonent.code = codeTextBox.Text.Trim();
            abonent.email = emailTextBox.Text.Trim();
            abonent.type = ((TextAndValueItem)typeComboBox.SelectedItem).value;
            abonent.subjectIdentifier = identifierTextBox.Text.Trim();
            abonent.Name = nameTextBox.Text.Trim();
            abonent.insert();

            // Set before Close so the caller can read SaveResult after the dialog returns.
            saveResult = true;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
