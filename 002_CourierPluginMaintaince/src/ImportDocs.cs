/*
 * Imports sent documents from the old program's per-account Access databases into the Courier
 * database and file store, as a dialog. When the form is shown it locates accounts.ini,
 * automatically or through a file dialog, and lists that file's accounts in the grid; the save
 * button then runs ImportDocuments for the checked rows, or for the single selected row. For each
 * account it checks that the abonent is registered, reads TAXCODE from the account's private.ini,
 * and looks up the local tax office in reference.mdb, creating a Courier abonent for it if the
 * user agrees. It then walks the sent messages in cetax.mdb, choosing a format for each file,
 * skipping duplicates and mismatches, and inserting a document row before copying the file into
 * the store. Every folder and database is located relative to the directory that holds
 * accounts.ini, taken from the path property.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Text;
using System.Windows.Forms;

using MelveLin;
using MelveLin.GUI;
using MelveLin.engine;
using MelveLin.util;

using Courier.NET.DB;
using Courier.NET.engine;
using System.Text.RegularExpressions;

namespace CourierPluginMaintaince
{
    public partial class ImportDocs : Form
    {
        /// <summary>
        /// Accounts currently shown in the grid; replaced as a whole each time BindingAccounts
        /// runs.
        /// </summary>
        private List<Account> AccountList { get; set; }


        /// <summary>
        /// Shared engine, taken from CourierEngine.Instance. Every database query and the file
        /// store go through it.
        /// </summary>
        protected CourierEngine engine;
        /// <summary>
        /// Reused for each imported row: ImportDocuments creates a new CourierDocument here for
        /// every file that passes the checks.
        /// </summary>
        protected CourierDocument document = null;

        /// <summary>
        /// Full path of accounts.ini. ImportDocuments, and the reference.mdb lookup through it,
        /// depend on this being set, which happens in ImportDocs_Shown or when a file is picked
        /// with the link label.
        /// </summary>
        public string path { get; set; }
        public ImportDocs()
        {
            InitializeComponent();
            CourierEngine.Instance.getGUI();
            engine = CourierEngine.Instance;

            cancelBtn.Image = GenericArmGUI.CancelBtnImg;
            saveDataBtn.Image = GenericArmGUI.OKBtnImg;
            saveDataBtn.Enabled = false;
            panel2.BackgroundImage = GenericArmGUI.ToolbarGradientImage;
            panel3.BackgroundImage = GenericArmGUI.ToolbarGradientImage;

            // Clears the designer's placeholder text, so the label stays empty until a path is
            // known.
            pathLbl.Text = "";
        }

        /// <summary>
        /// Overload used on first show: reads the accounts listed in the file at path and binds
        /// them.
        /// </summary>
        private void BindingAccounts(string path)
        {
            BindingAccounts(Account.ReadFileAccounts(path));
        }

        /// <summary>
        /// Binding is what enables the save button, so the button can only be clicked once some
        /// account list has been loaded.
        /// </summary>
        private void BindingAccounts(List<Account> acc)
        {
            AccountList = acc;
            saveDataBtn.Enabled = true;
            // With AutoGenerateColumns off, only the three designer columns appear, bound by
            // DataPropertyName to the Import, Code and Name properties. Setting DataSource to null
            // first makes the grid drop its old binding before the new list is attached.
            accountDG.AutoGenerateColumns = false;
            accountDG.DataSource=null;
            accountDG.DataSource = AccountList;

        }

        /// <summary>
        /// Counts the rows whose first column (the Import checkbox) is ticked. saveDataBtn_Click
        /// uses a result of zero to fall back to the selected row.
        /// </summary>
        private int CountCheckProfile()
        {
            int count = 0;
            foreach (DataGridViewRow r in accountDG.Rows)
                if ((bool)r.Cells[0].Value) count++;
            return count;
        }

        /// <summary>
        /// Lets the user pick a different accounts.ini after the form has opened.
        /// </summary>
        private void pathLinkLbl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // path changes only with the accounts it lists: an empty choice or a missing file
            // keeps the earlier path and the grid.
            string path = GenericArmGUI.showOpenFileDlg("Выберите файл accounts.ini в каталоге старого АРМ НП", "Файл учетных записей|accounts.ini");
            if (string.IsNullOrEmpty(path)) return;
            if (!File.Exists(path))
            {
                MessageBox.Show("Файл не существует", "Ошибка доступа", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            pathLbl.Text = path;
            this.path = path;
            // Rebinding replaces the whole grid list, so any ticks made for the previous file are
            // lost.
            BindingAccounts(Account.ReadFileAccounts(path));
        }

        /// <summary>
        /// With no boxes checked, the single selected row is imported. Otherwise only the checked
        /// rows are. An account whose import fails is reported and the next one goes on; the
        /// dialog closes afterwards.
        /// </summary>
        private void saveDataBtn_Click(object sender, EventArgs e)
        {
            int count = CountCheckProfile();
            if (count == 0)
            {
                // The grid allows full-row selection of one row only, so SelectedRows holds at
                // most one entry; -1 marks that nothing is selected.
                int currentRow = accountDG.SelectedRows.Count > 0 ? accountDG.SelectedRows[0].Index : -1;
                if (currentRow < 0)
                {
                    MessageBox.Show("Вы не выбрали ни одного профиля из списка!", "Нет профиля", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    // выбрали 1 профиль, его и будем импортировать
                    try { ImportDocuments(new Account((string)accountDG["AccountCol", currentRow].Value, (string)accountDG["NameCol", currentRow].Value)); }
                    catch (Exception ex) { MessageBox.Show(ex.Message, "Ошибка импорта документов", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                }
            }
            else
            {
                // The ImportCol, AccountCol and NameCol cells map to the Import, Code and Name
                // values. A new Account is built from Code and Name, so the TaxCode that
                // ImportDocuments sets lands on this new object, not on the bound list item.
                foreach (DataGridViewRow r in accountDG.Rows)
                {
                    if ((bool)r.Cells["ImportCol"].Value)
                    {
                        // выбрали несколько профилей, их и будем импортировать
                        try { ImportDocuments(new Account((string)r.Cells["AccountCol"].Value, (string)r.Cells["NameCol"].Value)); }
                        catch (Exception ex) { MessageBox.Show(ex.Message, "Ошибка импорта документов", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                    }
                }
            }

            // Runs after every branch that reaches it, including ones where imports reported
            // errors. Only the "nothing selected" case returns early and keeps the dialog open.
            Close();
        }
        /// <summary>
        /// Maps ABN_CODE to ABN_ID for every abonent. When several rows share a code, the first row
        /// read keeps its ID. Keys are compared case-sensitively. The connection is opened here if
        /// it is closed and is left open afterwards.
        /// </summary>
        Dictionary<string, int> GetAbonentDictionaryWithID()
        {

            Dictionary<string, int> dict = new Dictionary<string, int>();

            DbConnection conn = engine.getDBConnection();
            string SelectSQL = "SELECT ABN_ID, ABN_NAME, ABN_EMAIL, ABN_CODE, ABN_TYPE FROM ABONENTS";
            DbCommand cmd = DBHelper.createCommand(SelectSQL, conn);
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            using (DbDataReader abnReader = cmd.ExecuteReader())
            {
                while (abnReader.Read())
                {
                    string key = (string)abnReader["ABN_CODE"];
                    if (dict.ContainsKey(key))
                    {
                        // ничего не делаем, может несколько организаций находятся под одним кодом.
                    }
                    else
                        dict.Add(key, (int)abnReader["ABN_ID"]);
                }
            }

            return dict;
        }
        /// <summary>
        /// Словарь организаций по email
        /// </summary>
        /// <returns></returns>
        Dictionary<string, int> GetTaxAbnDictionaryWithEmailID()
        {

            // Same as the code map, but limited to ABN_TYPE 'НО' and keyed by email with
            // case-insensitive comparison, so "Box@X" and "box@x" hit the same entry.
            Dictionary<string, int> dict = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

            DbConnection conn = engine.getDBConnection();
            string SelectSQL = "SELECT ABN_ID, ABN_NAME, ABN_EMAIL, ABN_CODE, ABN_TYPE FROM ABONENTS WHERE ABN_TYPE='НО'";
            DbCommand cmd = DBHelper.createCommand(SelectSQL, conn);
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            using (DbDataReader abnReader = cmd.ExecuteReader())
            {
                while (abnReader.Read())
                {
                    string key = (string)abnReader["ABN_EMAIL"];
                    if (dict.ContainsKey(key))
                    {
                        // ничего не делаем, может несколько организаций находятся под одним адресом.
                    }
                    else
                        dict.Add(key, (int)abnReader["ABN_ID"]);
                }
            }

            return dict;
        }

        /// <summary>
        /// Maps each DOC_FILENAME already stored for the given sender to its DOC_EXT_STATE, keeping
        /// the first row for a repeated name. ImportDocuments uses only the keys, to skip files
        /// imported earlier.
        /// </summary>
        Dictionary<string, string> GetDoudleDocsDictionary(int abnID)
        {

            Dictionary<string, string> dict = new Dictionary<string, string>();

            DbConnection conn = engine.getDBConnection();
            string SelectSQL = "SELECT DOC_FILENAME, DOC_EXT_STATE FROM DOCS WHERE DOC_SENDER_ABN_ID = @ABN_ID";
            DbCommand cmd = DBHelper.createCommand(SelectSQL, conn);
            // The connection is not opened here, so the one returned by getDBConnection() must
            // already be open. In ImportDocuments this call comes after
            // GetAbonentDictionaryWithID, which opens a closed connection.
            DBHelper.addWithValue(cmd, "ABN_ID", abnID);

            using (DbDataReader abnReader = cmd.ExecuteReader())
            {
                while (abnReader.Read())
                {
                    string key = (string)abnReader["DOC_FILENAME"];
                    if (dict.ContainsKey(key))
                    {
                        // ничего не делаем, документ с таким именем уже учтен.
                    }
                    else
                        dict.Add(key, (string)abnReader["DOC_EXT_STATE"]);
                }
            }

            return dict;
        }

        /// <summary>
        /// Находятся ли в общей таблице документов
        /// </summary>
        /// <returns></returns>
        private bool IsPresentDocs()
        {
            // Returns true when the DOCS table holds at least one row, judged by COUNT(*).
            DbConnection conn = engine.getDBConnection();
            string checkSQL = "SELECT COUNT(*) FROM DOCS";
            DbCommand checkCMD = DBHelper.createCommand(checkSQL, conn);
            using (conn)
            {
                if (conn.State == ConnectionState.Closed)
                    conn.Open();

                int cnt = (int)checkCMD.ExecuteScalar(); // Есть ли документы в таблице документов.
                return cnt > 0;

            }
        }
        /// <summary>
        /// Holds the three TAX_AGENCY columns read from reference.mdb for one tax code.
        /// </summary>
        protected class ShortAbnInfo
        {
            public string email { get; set; }
            public string name { get; set; }
            public string code { get; set; }
        }
        /// <summary>
        /// Looks up a tax code in reference.mdb, which sits beside accounts.ini. For example, path
        /// dir\accounts.ini gives dir\reference.mdb.
        /// </summary>
        private ShortAbnInfo getLocalTaxAbonentFromOldARM(string taxCode)
        {
            FileInfo finfo = new FileInfo(path);
            string dir = finfo.Directory.FullName;
            string connString = "Provider=Microsoft.Jet.OLEDB.4.0;User Id=admin;Password=;Data Source="
    + dir + Path.DirectorySeparatorChar + "reference.mdb";
            OleDbConnection referenceDBConn = new OleDbConnection(connString);

            string SelectSQLRef = "SELECT TA_CODE, TA_EMAIL, TA_NAME FROM TAX_AGENCY WHERE TA_CODE=@param1";
            OleDbCommand referenceDBCmd = new OleDbCommand(SelectSQLRef, referenceDBConn);
            referenceDBCmd.Parameters.AddWithValue("param1", taxCode);
            // Stays null only when the open fails: the log entry and message box are shown, and
            // null is returned.
            ShortAbnInfo sai = null;
            using (referenceDBConn)
            {
                try
                {
                    referenceDBConn.Open();
                }
                catch
                {
                    // Ошибка мож не дать открыть файл если он заблокирован
                    ComitaLogger.error("Ошибка открытия базы данных reference.mdb (скрее всего файл заблокирован другим приложением).");
                    MessageBox.Show("Невозможно получить доступ к файлу БД Reference.mdb.\r\nВероятнее всего открыто приложение, из которого производится импорт данных.", "Ошибка открытия БД Courier", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
                using (OleDbDataReader r = referenceDBCmd.ExecuteReader())
                {
                    // Created before reading, so when no row matches the result is a non-null
                    // object whose fields are all null. The caller checks code == null for that
                    // case.
                    sai = new ShortAbnInfo();
                    // If several rows match, the fields of the last row read are returned.
                    while (r.Read())
                    {
                        sai.code = (string)r["TA_CODE"];
                        sai.email = (string)r["TA_EMAIL"];
                        sai.name = (string)r["TA_NAME"];
                    }
                }
            }
            return sai;
        }
        /// <summary>
        /// Reads the key=value lines of one [block] from an INI-style file decoded with the
        /// Windows-1251 code page. The block name is matched case-insensitively, but keys keep
        /// their case. For example, the lines "[INFO]", "TAXCODE=1234", "[X]" give {TAXCODE: 1234}.
        /// </summary>
        internal static Dictionary<string, string> ReadBlockFromConfig(string path, string blockName)
        {
            string[] lines = File.ReadAllLines(path,Encoding.GetEncoding(1251));
            Dictionary<string, string> dict = new Dictionary<string, string>();
            bool find = false;
            foreach (string s in lines)
            {
                // Checked before parsing, so the next header ends the block. The header line of
                // the wanted block is never parsed, because find only becomes true after this
                // check.
                if (s.StartsWith("[") && s.EndsWith("]") && find) // закончился нужный блок
                    break;
                if (find)
                    if (s.Contains("="))
                    {
                        // Only the text between the first and second '=' becomes the value:
                        // "A=b=c" stores A → "b". A key that appears twice in the block makes
                        // Dictionary.Add throw.
                        string[] paramSplit = s.Split('=');
                        dict.Add(paramSplit[0], paramSplit[1]);
                    }
                // The header must match the whole line: there is no trimming, so " [INFO]" or
                // "[INFO] " does not start the block.
                if (s.ToLower().Equals("[" + blockName.ToLower() + "]"))
                    find = true;
            }
            return dict;
        }
        /// <summary>
        /// Imports one account's sent documents. Setup failures (missing folder, private.ini,
        /// TAXCODE or local tax office) throw, and the caller shows the message. A declined abonent
        /// creation, an unknown account or a locked cetax.mdb returns quietly after a message or
        /// log entry.
        /// </summary>
        public void ImportDocuments(Account acc)
        {
            Dictionary<string, int> abonentsDict = GetAbonentDictionaryWithID();
            string abnCode = acc.Code;
            // For example, Code "7701_2" is looked up as "7701". The folder path below still uses
            // the full Code.
            if (abnCode.Contains("_")) // отбросим признак выбора отчета или документооброта
                abnCode = abnCode.Substring(0, abnCode.IndexOf("_"));

            if (!abonentsDict.ContainsKey(abnCode))
            {
                // если обонента нет в базе то мы не сможем отыскать код абонента
                MessageBox.Show("Невозможно импортировать документы для аккаунта, который не зарегистрирован в системе.\r\nВыполните сначала импорт учетной записи: " + acc.Name +".","Ошибка импорта документов",MessageBoxButtons.OK,MessageBoxIcon.Error);
                return;
            }

            char ds = Path.DirectorySeparatorChar;
            // Account data lives in <folder of accounts.ini>\accounts\<Code>. private.ini,
            // cetax.mdb and the docs folder are all under it.
            string accPath = Directory.GetParent(path).ToString() + ds + "accounts" + ds + acc.Code;
            if(!Directory.Exists(accPath))
                throw new Exception("Не найден путь " + accPath);
            string privateIniPath = accPath+ds+"private.ini";
            if(!File.Exists(privateIniPath))
                throw new Exception("Не найден конфигурационный файл " + privateIniPath);

            // Only the [INFO] block is read, and the key must be exactly "TAXCODE".
            Dictionary<string, string> section = ReadBlockFromConfig(privateIniPath, "INFO");
            if (!section.ContainsKey("TAXCODE"))
                throw new Exception("Не удалось определить код НО для аккаунта " + acc.Code + ".\r\nИмпорт документов невозможен.");
            acc.TaxCode = section["TAXCODE"];
                

            

            // получаем инфу о локальном офисе из старой базы АРМ НП
            ShortAbnInfo localAbonent = getLocalTaxAbonentFromOldARM(acc.TaxCode);
            // Covers both failure shapes of the lookup: null when reference.mdb could not be
            // opened, and an empty result when no TAX_AGENCY row matched.
            if (localAbonent == null || localAbonent.code == null)
            {
                throw new Exception("Не удалось определить локальный НО абонента " + abnCode);
            }
            // The account's abonent ID serves as DOC_SENDER_ABN_ID here, matching the abnid given
            // to each new document below.
            Dictionary<string, string> docFilenameDict = GetDoudleDocsDictionary(abonentsDict[abnCode]);
            // The local tax office must exist in Courier as an abonent. Its email is what the
            // received-address check and the sendertax lookup below depend on.
            if (!abonentsDict.ContainsKey(localAbonent.code))
            {
                if (DialogResult.No == MessageBox.Show("В списке организаций отсутствует локальный НО "+localAbonent.code+", без данной информации невозможно продолжить импорт документов.\r\nЖелаете ли вы создать новую организацию?\r\n\r\nПредупреждение: после автоматического создания необходимо вручную\r\nнастроить некоторые недостающие данные.", "Не зарегистрирован локальный НО", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                {
                    ComitaLogger.warn("Не зарегистрирован локальный НО, пользователь отказался от автоматического создания, импорт документов на это прерван.");
                    return;
                }
                else
                {
                    // Builds the abonent from the reference.mdb row, using its code both as code
                    // and as subject identifier, with type "НО" so GetTaxAbnDictionaryWithEmailID
                    // will include it.
                    CourierAbonent abonent = new CourierAbonent(engine.getDBConnection());
                    abonent.code = localAbonent.code;
                    abonent.email = localAbonent.email;
                    abonent.type = "НО";
                    abonent.subjectIdentifier = localAbonent.code;
                    abonent.Name=localAbonent.name;
                    abonent.insert();
                    abonentsDict.Clear();
                    // Rereads the code map so it also holds the new abonent. The email map is
                    // built later, inside the read loop's setup, so it picks up the new row as
                    // well.
                    abonentsDict = GetAbonentDictionaryWithID(); // Перечитаем, т.к. появились новые записи
                    ComitaLogger.warn("В приложении автоматически заведена инспекция, код: " + localAbonent.code + ".");
                }
            }

            string connString = "Provider=Microsoft.Jet.OLEDB.4.0;User Id=admin;Password=;Data Source="
+ accPath + Path.DirectorySeparatorChar + "cetax.mdb";
            OleDbConnection cetaxDBConn = new OleDbConnection(connString);

            // One row per sent document that has a message. The inner joins drop documents with no
            // TAX_DECLARATIONS or MESSAGES row and can repeat a document that has several
            // declarations, which the mDocFilenames check later skips.
            string SelectSQL = "SELECT O.DOUT_CREATE_DATE, O.DOUT_SENT_DATE, O.DOUT_FILENAME, O.DOUT_MSG_ID, O.DOUT_RCVD_MSG_ID, O.DOUT_DLVR_MSG_ID, O.DOUT_REJECTED, O.DOUT_ACCEPTED, O.DOUT_PROTOCOL_MSG_ID, O.DOUT_EOD_STATE, O.DOUT_SENT_DATE, O.DOUT_EXTRA_FLAGS, M.MSG_X_MESSAGE_ID, O.DOUT_USER_CAPTION, O.DOUT_TAXCODE, T.TDL_KND, T.TDL_VERSION, M.MSG_ToName, M.MSG_ToAddr FROM ((OUTDOCS AS O INNER JOIN TAX_DECLARATIONS AS T ON O.DOUT_ID = T.TDL_OUTDOC_ID) INNER JOIN MESSAGES AS M ON O.DOUT_MSG_ID = M.MSG_ID) WHERE O.DOUT_MSG_ID IS NOT NULL;";
            OleDbCommand cetaxDBCmd = new OleDbCommand(SelectSQL, cetaxDBConn);
            // Counts OUTDOCS rows with a message ID, without the joins. The result is used both as
            // the progress denominator and as the "of N" total in the final message.
            String countSQLAlternative = "SELECT COUNT(*) FROM OUTDOCS WHERE DOUT_MSG_ID IS NOT NULL;";
            OleDbCommand accessCountCmd = new OleDbCommand(countSQLAlternative, cetaxDBConn);
            int count = 0;
            int curIndex = 0;
            int accepted = 0;
            // Filenames already taken during this run, to catch rows the join repeats. A name is
            // added before the sender, email and file-on-disk checks, so a later row with the same
            // name is skipped even if the first one failed those checks.
            Dictionary<string,string> mDocFilenames=new Dictionary<string,string>(); //Контроль дубля имен док-в

            using (cetaxDBConn)
            {
                try
                {
                    cetaxDBConn.Open();
                }
                catch
                {
                    // Ошибка мож не дать открыть файл если он заблокирован
                    ComitaLogger.error("Ошибка открытия базы данных аккаунта: " + acc.Code + " (скрее всего файл заблокирован другим приложением).");
                    MessageBox.Show("Невозможно получить доступ к файлу БД.\r\nВероятнее всего открыто приложение, из которого производится импорт данных.", "Ошибка открытия БД Courier", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                count = (int)accessCountCmd.ExecuteScalar();
                using (OleDbDataReader r = cetaxDBCmd.ExecuteReader())
                {
                    GenericArmGUI.showProgressForm("Импорт документов",-1);
                    GenericArmGUI.hideProgressForm();
                    ComitaLogger.info("=Начат импорт документов аккаунта " + acc.Code + "=");
                    // Built after any abonent creation above, so a newly created local office can
                    // be found by its email.
                    Dictionary<string, int> taxAbonentsByEmailIDDict = GetTaxAbnDictionaryWithEmailID(); // тут уникальное ид локального офиса
                    while (r.Read())
                    {
                        curIndex++;
                        // Integer percent: with count 40, the 10th row shows (100*10)/40 = 25.
                        GenericArmGUI.showProgressForm("Импорт документов аккаунта " + acc.Code, (100 * curIndex) / count);
                        string fileName = (string)r["DOUT_FILENAME"];
                        string knd = (string)r["TDL_KND"];
                        string version = (string)r["TDL_VERSION"];
                        string userCaption = (string)r["DOUT_USER_CAPTION"];
                        string taxCode = (string)r["DOUT_TAXCODE"];
                        string senderEmail = (string)r["MSG_ToAddr"];

                        // Подбираем формат для документа

                        string pO = "^O"; // Для устаревшей декларации ЕНВД
                        // The patterns are matched case-sensitively at the start of the file name
                        // and tried in the order of the if chain below.
                        string pNO = "^NO_";// Для декларации налогов
                        string pNO2NDFL = @"^ДОХОД_2НДФЛ";// Для декларации налогов 2НДФЛ
                        string pA = "^A";// Для алкогольной отчетности в общем приемнике
                        string pD = "^(D|T)";// Для xml и txt файла в своем формате НО некорректен
                        string defaultFormat = "";
                        Match oldENVD = Regex.Match(fileName,pO);
                        Match newNal = Regex.Match(fileName, pNO);
                        Match newNal2NDFL = Regex.Match(fileName, pNO2NDFL);
                        Match newAloco = Regex.Match(fileName, pA);
                        Match newDbldoc = Regex.Match(fileName, pD);

                        // The first match wins. An "O…" name is always NALOG and "NO_…" or
                        // "ДОХОД_2НДФЛ…" is always NALOGXML, whatever the checkboxes say. An "A…"
                        // name with impAlocoChb unchecked can still become NALOG-FREE if it ends
                        // in .txt and impNoformChb is checked.
                        if (oldENVD.Success)
                            defaultFormat = "NALOG";
                        else if (newNal.Success
                            || newNal2NDFL.Success)
                            defaultFormat = "NALOGXML";
                        else if (newAloco.Success 
                            && impAlocoChb.Checked)
                            defaultFormat = "NALOGALCO";
                        else if (newDbldoc.Success
                            && impNoformChb.Checked)
                            defaultFormat = "NALOG-OFFICE";
                        else if (fileName.ToLower().EndsWith(".txt") && impNoformChb.Checked)
                            defaultFormat = "NALOG-FREE";

                        // A name matching no rule, or matching only rules whose checkbox is off,
                        // is logged and skipped. It still counts toward count, so the final total
                        // shows it as not imported.
                        if (string.IsNullOrEmpty(defaultFormat))
                        {
                            // Не импортируем того, чего не знаем
                            ComitaLogger.info("Документ " + fileName + " не импортирован, поскольку для него не определены правила импорта.");
                            continue;
                        }


                        // The recipient address from MESSAGES must equal the local office email,
                        // compared case-insensitively through ToLower.
                        if (!senderEmail.ToLower().Equals(localAbonent.email.ToLower()))
                        {
                            ComitaLogger.error("Email получателя не совпадает с адресом локального НО, документ " + fileName + " не может быть импортирован.");
                            continue;
                        }

                        // Files already stored for this sender in an earlier import are skipped
                        // here. The else branch catches names repeated within this run.
                        if (docFilenameDict.ContainsKey(fileName)) // Имя файла уже есть, идем дальше.
                        {
                            ComitaLogger.warn("Документ: " + fileName + " уже содержится в БД");
                            continue;
                        }
                        else
                            if (mDocFilenames.ContainsKey(fileName))
                            {
                                ComitaLogger.warn("Документ " + fileName + " уже присутствует в БД.\r\nВероятно данная декларация содрежит два документа, из которых импортирован только первый.");
                                continue;
                            }
                            else mDocFilenames.Add(fileName, knd);

                        // Uses the engine's database connection, so the insert and the deleteCmd
                        // below go through that connection too.
                        document = new CourierDocument(engine.getDBConnection(),engine);

                        // A failed dictionary lookup throws KeyNotFoundException. The catch turns
                        // that into a log entry and skips the row instead of ending the import.
                        int abnid;
                        try
                        {
                            abnid = abonentsDict[abnCode];
                        }
                        catch
                        {
                            ComitaLogger.error("Документ " + fileName + " не может быть импортирован, потому что в БД отсутствует отправиль с ИНН " + abnCode);
                            continue;
                        }
                        // Looked up by the received address, which the check above has already
                        // tied to the local office email.
                        int sendertax;
                        try
                        {
                            sendertax = taxAbonentsByEmailIDDict[senderEmail];
                        }
                        catch
                        {
                            ComitaLogger.error("Документ " + fileName + " не может быть импортирован, потому что в БД отсутствует НО с Email " + senderEmail);
                            continue;
                        }
                        // Every imported document is created in the "SENT" state. The ext state
                        // set after this refines it from the Access flags.
                        document.init(defaultFormat, knd, version, fileName, "Файл НО " + userCaption, abnid, sendertax, "SENT");

                        // Определим EXT_STATE, используя различные поля таблицы OUT_DOCS Access-a.
                        if (r["DOUT_EOD_STATE"] != DBNull.Value)
                        {
                            // Only st_ok, st_false and st_more are mapped, compared
                            // case-insensitively. Any other value leaves extState as init set it,
                            // and the flag checks below are then not tried because they sit in the
                            // else branch.
                            string eod_state = (string)r["DOUT_EOD_STATE"];
                            if (eod_state.ToLower().Equals("st_ok")) document.extState = "EOD_OK";
                            else if (eod_state.ToLower().Equals("st_false")) document.extState = "EOD_ERROR";
                            else if (eod_state.ToLower().Equals("st_more")) document.extState = "EOD_UU";
                        }

                        else if ((bool)r["DOUT_ACCEPTED"])
                               document.extState = "ACCEPTED";
                        else if ((bool)r["DOUT_REJECTED"])
                            document.extState = "REJECTED";
                        else if (((int)r["DOUT_EXTRA_FLAGS"]) != 0)
                            document.extState = "ERROR";
                        else if (r["DOUT_DLVR_MSG_ID"] != DBNull.Value)
                            document.extState = "DELIVERED";
                        else if (r["DOUT_RCVD_MSG_ID"] != DBNull.Value)
                            document.extState = "CONFIRMED";
                        else if (r["DOUT_PROTOCOL_MSG_ID"] != DBNull.Value)
                            document.extState = "PROTOCOL";

                        // Without a message ID the document is still imported; only the log
                        // records that later status updates cannot be linked to it.
                        if (r["MSG_X_MESSAGE_ID"] != DBNull.Value)
                            document.GUID = (string)r["MSG_X_MESSAGE_ID"];
                        else
                            ComitaLogger.error("Для документа " + fileName + " неопределен MESSAGE-ID, при завершении документооборота не будут выставлен встатус документа и связи с новыми протоколами и квитанциями.");

                        // Without a send date, transferDate keeps whatever init gave it.
                        if (r["DOUT_SENT_DATE"] != DBNull.Value)
                            document.transferDate = (DateTime)r["DOUT_SENT_DATE"];

                        // Запишем файл в хранилище

                        ICourierFilestore fstore = CourierEngine.Instance.getFileStore();

                        // Files are read from the account's docs folder under their DOUT_FILENAME.
                        string fullpathfilename=accPath + ds + "docs" + ds + fileName;
                        byte[] buf = null;
                        // *** здесь начинается работа с файлами

                        if (!File.Exists(fullpathfilename))
                        {
                            ComitaLogger.error("Документ " + fileName + " невозможно импортировать, в виду отсутствия файла в хранилище на диске.");
                            continue;
                        }


                        
                        // The file is read before the database insert, so a missing or unreadable
                        // file never leaves a DOCS row behind.
                        buf = File.ReadAllBytes(fullpathfilename);

                        // Сделаем запись в БД

                        document.insert();

                        // The file is stored under the id assigned by insert(), so this call must
                        // come after insert(); when it fails, the row is removed again.
                        if (!fstore.writeFile((int)document.Id, fileName, buf))
                        {
                            ComitaLogger.error("Ошибка записи файла в хранилище.");
                            DbCommand deleteCmd = DBHelper.createCommand("DELETE FROM DOCS WHERE DOC_ID = @DOC_ID", engine.getDBConnection());
                            DBHelper.addWithValue(deleteCmd, "DOC_ID", document.Id);
                            deleteCmd.ExecuteNonQuery();
                            continue;
                        } // И здесь заканчивается работа с файлами


                        // Reached only when both the row and the file were stored. A failed write
                        // skips both the history item and the accepted counter.
                        document.addDocHistoryItem("INFO", "IMPORT", " импортирован из старого АРМ НП");
                        // Flushing after each document puts the log entries on disk up to this
                        // point, even if a later row throws out of the loop.
                        ComitaLogger.logfile.Flush();
                   
                        // The count shown as "successfully imported" in the summary.
                        accepted++;
                    }
                    r.Close();
                    ComitaLogger.info("=Завершен импорт документов аккаунта " + acc.Code + "=");
                }
            }
            // Not reached by the early return when cetax.mdb fails to open, nor when an exception
            // leaves the loop, so no summary is shown in those cases.
            GenericArmGUI.hideProgressForm();
            // accepted counts stored documents; count counts OUTDOCS rows with a message, so
            // skipped, unmatched and repeated rows make up the difference.
            MessageBox.Show("Для аккаунта " + acc.Code + "\r\nУспешно импортировано " + accepted + " из " + count + " документов", "Информация по импорту документов.", MessageBoxButtons.OK);
            ComitaLogger.info("===Окончание импорта документов===");
            ComitaLogger.logfile.Flush();
        }

        /// <summary>
        /// Runs when the form is first displayed. It tries getArmNPINIFilePath(false) first and
        /// getArmNPINIFilePath(true) second, and asks the user only if both come back empty.
        /// </summary>
        private void ImportDocs_Shown(object sender, EventArgs e)
        {
            // Fills the path property that every later import step depends on.
            path = Account.getArmNPINIFilePath(false);
            if (string.IsNullOrEmpty(path))
                path = Account.getArmNPINIFilePath(true);
            
            if (string.IsNullOrEmpty(path))
            {
                MessageBox.Show("Автоматически определить путь до каталога содержащего АРМ НП\r\nне удалось, выберите каталог в ручную.", "Не определен путь",MessageBoxButtons.OK, MessageBoxIcon.Information);
                path = GenericArmGUI.showOpenFileDlg("Выберите файл accounts.ini в каталоге старого АРМ НП", "Файл учетных записей|accounts.ini");
                if (string.IsNullOrEmpty(path))
                {
                    // Cancelling the file dialog closes the form, since nothing can be imported
                    // without accounts.ini.
                    Close();
                    return;
                }
            }
                // Shows the path found and loads its accounts into the grid, which enables the
                // save button.
                pathLbl.Text = path;
                BindingAccounts(path);
        }
    }
}
