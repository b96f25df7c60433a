using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using MelveLin.GUI;
using Courier.NET.DB;
using Courier.NET.engine;

namespace CourierPluginMaintaince
{
    /// <summary>
    /// Форма импорта абонентов из файла регистрации ПФР (строки вида Код;Наименование;E-mail, кодировка 1251)
    /// </summary>
    public partial class AbonentPFR : Form
    {
        private int importMode = 0;

        public AbonentPFR()
        {
            InitializeComponent();
            cancelBtn.Image = GenericArmGUI.CancelBtnImg;
            saveDataBtn.Image = GenericArmGUI.OKBtnImg;
            panel1.BackgroundImage = GenericArmGUI.ToolbarGradientImage;
            if (Application.OpenForms.Count > 0) Icon = Application.OpenForms[0].Icon;
        }

        /// <summary>
        /// Режим импорта (ImportOldAccounts.PFRREG_MODE)
        /// </summary>
        public int ImportMode
        {
            get { return importMode; }
            set { importMode = value; }
        }

        private void AbonentPFR_Shown(object sender, EventArgs e)
        {
            string path = GenericArmGUI.showOpenFileDlg("Выберите файл регистрации", "Файл регистрации|*.txt;*.csv|Все файлы|*.*");
            if (string.IsNullOrEmpty(path))
            {
                Close();
                return;
            }
            PathLbl.Text = path;
            foreach (string line in File.ReadAllLines(path, Encoding.GetEncoding(1251)))
            {
                string[] fields = line.Split(';');
                // строки без кода и наименования пропускаем
                if (fields.Length < 2 || fields[0].Trim() == "" || fields[1].Trim() == "")
                    continue;
                abonentDG.Rows.Add(fields[0].Trim(), fields[1].Trim(), fields.Length > 2 ? fields[2].Trim() : "");
            }
            saveDataBtn.Enabled = abonentDG.Rows.Count > 0;
        }

        /// <summary>
        /// Сохранение всех абонентов из списка
        /// </summary>
        private void saveDataBtn_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in abonentDG.Rows)
            {
                CourierAbonent abonent = new CourierAbonent(CourierEngine.Instance.getDBConnection());
                abonent.code = (string)row.Cells["CodeCol"].Value;
                abonent.email = (string)row.Cells["EmailCol"].Value;
                abonent.type = "Налогоплательщик";
                abonent.subjectIdentifier = abonent.code;
                abonent.Name = (string)row.Cells["NameCol"].Value;
                abonent.insert();
            }
            GenericArmGUI.getInstance().showMessage("Импортировано абонентов: " + abonentDG.Rows.Count);
            Close();
        }
    }
}
