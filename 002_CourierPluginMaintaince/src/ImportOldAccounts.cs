/*
 * A dialog that reads accounts from an accounts.ini file of the old application, shows them in a
 * grid with a check column, and imports the chosen ones. When first shown it looks the file up
 * automatically in two tries and otherwise asks the user, closing if no file is picked. The path
 * is kept in a field and passed, with importMode set by the caller, to an AbonentDetails dialog
 * opened for each imported account. The import button stays disabled until a list has been bound.
 * After the import it reports completion, closes, and triggers the ABONENTS_INFO action.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MelveLin.GUI;
using Courier.NET.engine;
using Courier.NET.GUI;

namespace CourierPluginMaintaince
{
    /// <summary>
    /// Форма выбора профиля из старого АРМ НП для импорта абонентов с сохранением связки
    /// </summary>
    public partial class ImportOldAccounts : Form
    {
        /// <summary>
        /// Mode values are handed on to the AbonentDetails or AbonentPFR forms through their
        /// ImportMode; this form only forwards importMode.
        /// </summary>
        public const int LANLENOR_MODE = 1;
        public const int ARMNP_MODE = 2;
        public const int PFRREG_MODE = 3;

        private string path;
        private List<Account> AccList;
        /// <summary>
        /// Set by the caller before ShowDialog and copied into every AbonentDetails this form
        /// opens.
        /// </summary>
        public int importMode = 0;
        private bool isDocsImport;

        public ImportOldAccounts()
        {
            InitializeComponent();
            cancelBtn.Image = GenericArmGUI.CancelBtnImg;
            saveDataBtn.Image = GenericArmGUI.OKBtnImg;
            IsDocsImport = false;
            panel1.BackgroundImage = GenericArmGUI.ToolbarGradientImage;
        }

        /// <summary>
        /// Список аккаунтов
        /// </summary>
        public List<Account> AccountList
        {
            get
            {
                return this.AccList;
            }

            set
            {
                this.AccList = value;
            }
        }

        /// <summary>
        /// Импорт в режиме специалиста подготовки
        /// </summary>
        public bool IsDocsImport
        {
          get { return isDocsImport; }
          set { isDocsImport = value; }
        }

        #region Выборка данных
        /// <summary>
        /// Загрузка аккаунтов
        /// </summary>
        /// <param name="path"></param>
        private void BindingAccounts(string path)
        {
            // Reloads from the given file, replacing whatever list was shown before.
            BindingAccounts(Account.ReadFileAccounts(path));
        }

        /// <summary>
        /// Привязка к DataGridView
        /// </summary>
        /// <param name="acc"></param>
        private void BindingAccounts(List<Account> acc)
        {
            this.AccountList = acc;
            saveDataBtn.Enabled = true;//активируем доступ к кнопке, т.к. до этого она была неактивной, т.е. 
            // эта кнопка становится доступной только если найден аккаунт из старого АРМ НП
            accountDG.AutoGenerateColumns = false;
            // Clearing the source first makes the grid rebuild its rows even when the new list is
            // the same object.
            accountDG.DataSource = null;
            accountDG.DataSource = AccountList;
        }

        /// <summary>
        /// Посчитать кол-во выбраных профилей для переноса
        /// </summary>
        /// <returns></returns>
        private int CountCheckProfile()
        {
            // Counts rows whose first cell, the ImportCol check box, is ticked.
            int count = 0;
            foreach (DataGridViewRow item in accountDG.Rows)
                if ((bool)item.Cells[0].Value)
                    count++;

            return count;
        }
        #endregion

        #region События
        /// <summary>
        /// обработчик для полей Выделить все и Очистить
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // One handler serves all three link labels and tells them apart by control Name, so
            // renaming a label in the designer silently disconnects it.
            LinkLabel link = sender as LinkLabel;
            if (link.Name == "allLinkLbl") CheckUnckeckList(true);
            if (link.Name == "clearLinkLbl") CheckUnckeckList(false);
            if (link.Name == "pathLinkLbl") 
            {
              string s = GenericArmGUI.showOpenFileDlg("Выберите файл accounts.ini в каталоге старого АРМ НП", "Файл учетных записей|accounts.ini");
              // Cancelling the file dialog keeps the current path and list.
              if (string.IsNullOrEmpty(s)) return;  
              this.path = s;
              PathLbl.Text = path;
              BindingAccounts(path); 
            }
        }

        private void CheckUnckeckList(bool check)
        {
            foreach (DataGridViewRow item in accountDG.Rows)
                    item.Cells[0].Value = check;
        }

        private void ImportOldAccounts_Shown(object sender, EventArgs e)
        {
            //получаем путь до файла accounts.ini в старом АРМ НП
            this.path = Account.getArmNPINIFilePath(false);
            // The two lookups differ only in the flag passed; the second is tried only when the
            // first finds nothing.
            if (string.IsNullOrEmpty(path)) path = Account.getArmNPINIFilePath(true);
            
            if (string.IsNullOrEmpty(path))
            {
              MessageBox.Show("Автоматически определить путь до каталога содержащего АРМ НП\r\nне удалось, выберите каталог в ручную.", "Не определен путь", MessageBoxButtons.OK, MessageBoxIcon.Information);
              this.path = GenericArmGUI.showOpenFileDlg("Выберите файл accounts.ini в каталоге старого АРМ НП", "Файл учетных записей|accounts.ini");
              if (string.IsNullOrEmpty(path))
              {
                // With no file chosen there is nothing to show, so the dialog closes right away.
                this.Close();
                return;
              }
            }
            PathLbl.Text = this.path;
            BindingAccounts(path);
        }

        /// <summary>
        /// Сохранение результата импорта
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveDataBtn_Click(object sender, EventArgs e)
        {
            int count = CountCheckProfile();
           
            if (count == 0)
            {
                // With nothing ticked, the highlighted row is imported instead. For example, no
                // ticks with row 2 selected imports just that account; no ticks and no selection
                // shows a message and leaves the dialog open.
                int currentRow = accountDG.SelectedRows.Count > 0 ? accountDG.SelectedRows[0].Index : -1;
               
                if (currentRow < 0)
                {
                    MessageBox.Show("Вы не выбрали ни одного профиля из списка!", "Нет профиля",
                                     MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // A new Account is built from the code and name cells rather than taken from the
                // bound object.
                AbonentWindow(new Account((string)accountDG["AccountCol", currentRow].Value, (string)accountDG["NameCol", currentRow].Value));
            }
            else 
            {
                foreach (DataGridViewRow row in accountDG.Rows)
                {
                    // Each ticked row opens its own modal dialog in grid order. The return value
                    // is ignored, so cancelling one account moves on to the next.
                    if ((bool)row.Cells["ImportCol"].Value)
                        AbonentWindow(new Account((string)row.Cells["AccountCol"].Value, (string)row.Cells["NameCol"].Value));
                }
            }

            //уведомление об окончании импорта
            GenericArmGUI.getInstance().showMessage("Процедура импорта учетных записей завершена!");
            this.Close();
            // Runs only after every per-account dialog has closed.
            CourierEngine.Instance.performAction("ABONENTS_INFO");
        }

        /// <summary>
        /// Окно ввода-редактирования информации об абоненте
        /// </summary>
        /// <param name="acc">из формы выбора аккаунтов</param>
        private bool AbonentWindow(Account acc)
        {
            using (AbonentDetails f = new AbonentDetails())
            {
                f.ImportMode = importMode;
                f.PathString = this.path;

                // If the details form cannot take the account, its dialog is never shown.
                // Otherwise the result is whether the user saved, read after the dialog closes and
                // before the form is disposed.
                if (!(f.ImportAbonent(acc))) return false;
                f.ShowDialog();
                return f.SaveResult;
            }
        }

        #endregion
    }
}
