// Stand-in for the host's Courier.NET.engine: the engine (database, settings, file store, current user), the plug-in manager and the host's document menu commands.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Courier.NET.DB;
using Courier.NET.GUI;
using Courier.NET.VisualComponents;
using CourierPluginNalogPFR.standard_plugins.nalog534;
using MelveLin.engine;
using MelveLin.GUI;
using Mono.Data.Sqlite;

namespace Courier.NET.engine
{
    /// <summary>Marks a document plug-in (a DefaultDocumentPlugin), found by the docType and code its init() sets.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class CourierDocPluginAttribute : Attribute { }

    public interface ICourierFilestore
    {
        bool writeFile(int docId, string fileName, byte[] data);
        byte[] readFile(int docId, string fileName);
    }

    /// <summary>Files of the documents under filestore/&lt;document id&gt;/ in the program folder.</summary>
    internal class FolderFilestore : ICourierFilestore
    {
        private string folder(int docId) { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "filestore", docId.ToString()); }

        public bool writeFile(int docId, string fileName, byte[] data)
        {
            try
            {
                Directory.CreateDirectory(folder(docId));
                File.WriteAllBytes(Path.Combine(folder(docId), fileName), data);
                return true;
            }
            catch (Exception e)
            {
                MelveLin.util.ComitaLogger.error("Ошибка записи в хранилище: " + e.Message);
                return false;
            }
        }

        public byte[] readFile(int docId, string fileName)
        {
            string file = Path.Combine(folder(docId), fileName ?? "");
            return File.Exists(file) ? File.ReadAllBytes(file) : null;
        }
    }

    /// <summary>
    /// Plug-ins of the program folder: action plug-ins, document plug-ins by (docType, code), the document
    /// forms by their DocType/DocCode properties and the abonent edit forms by AbnType.
    /// </summary>
    public class CourierPluginsManager : GenericPluginsManager
    {
        private List<DefaultDocumentPlugin> docPlugins = new List<DefaultDocumentPlugin>();
        private List<KeyValuePair<Type, string>> docForms = new List<KeyValuePair<Type, string>>();
        private List<KeyValuePair<Type, string>> abnForms = new List<KeyValuePair<Type, string>>();

        internal CourierPluginsManager()
        {
            pluginsLoadingInProgress = true;
            try
            {
                foreach (Type t in types)
                {
                    if (typeof(DefaultDocumentPlugin).IsAssignableFrom(t) && t.IsDefined(typeof(CourierDocPluginAttribute), true))
                        docPlugins.Add(newPlugin(t));
                    else if (typeof(EditAbonentForm).IsAssignableFrom(t))
                        using (EditAbonentForm f = (EditAbonentForm)Activator.CreateInstance(t))
                            abnForms.Add(new KeyValuePair<Type, string>(t, f.AbnType));
                    else if (typeof(Form).IsAssignableFrom(t) && t.GetProperty("DocType") != null && t.GetProperty("DocCode") != null)
                        using (Form f = (Form)Activator.CreateInstance(t))
                            docForms.Add(new KeyValuePair<Type, string>(t, t.GetProperty("DocType").GetValue(f, null) + "/" + t.GetProperty("DocCode").GetValue(f, null)));
                }
            }
            finally
            {
                pluginsLoadingInProgress = false;
            }
        }

        private static DefaultDocumentPlugin newPlugin(Type t)
        {
            DefaultDocumentPlugin p = (DefaultDocumentPlugin)Activator.CreateInstance(t);
            p.engine = CourierEngine.Instance;
            p.init();
            return p;
        }

        /// <summary>Fresh instances of the document plug-ins of that type and code, those for the code itself first, then those for any code.</summary>
        public List<DefaultDocumentPlugin> getDocPlugins(string docType, string code, CourierDocument document)
        {
            List<DefaultDocumentPlugin> res = new List<DefaultDocumentPlugin>();
            foreach (bool exact in new bool[] { true, false })
                foreach (DefaultDocumentPlugin p in docPlugins)
                    if (p.docType == docType && (exact ? !string.IsNullOrEmpty(p.code) && p.code == code : string.IsNullOrEmpty(p.code)))
                    {
                        DefaultDocumentPlugin n = newPlugin(p.GetType());
                        n.document = document;
                        res.Add(n);
                    }
            return res;
        }

        public T getDocPlugin<T>(string docType, string code, CourierDocument document) where T : DefaultDocumentPlugin
        {
            return (T)getDocPlugins(docType, code, document).Find(p => p is T && !(p is ExchangeIncomingDocPlugin534 && typeof(T) == typeof(ExchangeDocPlugin534Base)));
        }

        /// <summary>A new plug-in form of that class name, opened from the host's own menus; null if there is none.</summary>
        public Form getForm(string className)
        {
            Type t = types.Find(x => x.Name == className && typeof(Form).IsAssignableFrom(x));
            return t == null ? null : (Form)Activator.CreateInstance(t);
        }

        internal Type getMailAction()
        {
            return types.Find(t => typeof(Nalog534MailExchangeAction).IsAssignableFrom(t) && t.IsDefined(typeof(PluginAttribute), true));
        }

        /// <summary>A new edit form for documents of that type and code, null if there is none.</summary>
        public Form getDocFormPlugin(string docType, string code, string version)
        {
            KeyValuePair<Type, string> f = docForms.Find(x => x.Value == docType + "/" + code);
            return f.Key == null ? null : (Form)Activator.CreateInstance(f.Key);
        }

        /// <summary>The edit form whose AbnType is the abonent's type, else the host's own form.</summary>
        public ICourierAbnBaseForm getAbonentEditFormPlugin(CourierAbonent abn)
        {
            KeyValuePair<Type, string> f = abnForms.Find(x => x.Value == abn.type);
            return f.Key == null ? new EditAbonentForm() : (ICourierAbnBaseForm)Activator.CreateInstance(f.Key);
        }
    }

    /// <summary>
    /// The host engine: courier6.sdf (the SQLite database, named as the backup plug-in names it), config\settings.xml, the file store, backup, outbox and inbox folders, all in the
    /// program folder, which it makes the current directory. Instance is the engine last opened.
    /// </summary>
    public class CourierEngine : GenericArmEngine
    {
        public static CourierEngine Instance { get; private set; }

        public static readonly string[] Actions = { "EDIT", "VIEW", "TEXT", "PREVIEW", "CHECK", "SIGN", "SEND" };

        private SqliteConnection conn;
        private CourierPluginsManager pluginsManager;
        private CourierUser user;
        private ICourierFilestore fileStore = new FolderFilestore();
        /// <summary>Relative to the program folder, named as the plug-ins name it, so that both reach the same file on every system.</summary>
        private const string settingsFile = @"config\settings.xml";

        public XmlDocument Settings { get; private set; }
        public bool checkCertChain { get; set; }
        public bool CheckCRL { get; set; }
        public bool CheckCRLOnline { get; set; }
        public string CheckXmlPath { get; set; }
        public string UpdatesURL { get; set; }
        public List<string> checkedCertsCache = new List<string>();

        public CourierEngine()
        {
            Instance = this;
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            conn = new SqliteConnection("Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "courier6.sdf"));
            conn.Open();
            MelveLin.util.DBHelper.createCommand(
                "CREATE TABLE IF NOT EXISTS ABONENTS (ABN_ID INT PRIMARY KEY, ABN_NAME TEXT NOT NULL DEFAULT '', ABN_EMAIL TEXT NOT NULL DEFAULT '', " +
                "ABN_CODE TEXT NOT NULL DEFAULT '', ABN_TYPE TEXT NOT NULL DEFAULT '', ABN_SUBJ_ID TEXT, ABN_BLOCKED INT NOT NULL DEFAULT 0, " +
                "ABN_LOCAL INT NOT NULL DEFAULT 0, ABN_PARAMS TEXT);" +
                "CREATE TABLE IF NOT EXISTS DOCS (DOC_ID INT PRIMARY KEY, DOC_TYPE TEXT, DOC_CODE TEXT, DOC_VERSION TEXT, " +
                "DOC_FILENAME TEXT NOT NULL DEFAULT '', DOC_DESCRIPTION TEXT, DOC_SENDER_ABN_ID INT, DOC_RECEIVER_ABN_ID INT, DOC_STATE TEXT, " +
                "DOC_EXT_STATE TEXT NOT NULL DEFAULT '', DOC_GUID TEXT, DOC_IS_INCOMING INT, DOC_CREATE_DATE DATETIME, DOC_TRANSFER_DATE DATETIME, " +
                "DOC_LAST_EDITED_DATE DATETIME, DOC_CONTENT_XML TEXT);" +
                "CREATE TABLE IF NOT EXISTS DOC_HISTORY (HIST_ID INT PRIMARY KEY, HIST_DOC_ID INT, HIST_DATE DATETIME, HIST_LEVEL TEXT, " +
                "HIST_SOURCE TEXT, HIST_TEXT TEXT, HIST_USER_ID INT, HIST_LINKED_DOC_ID INT);" +
                "CREATE TABLE IF NOT EXISTS USERS (USR_ID INT PRIMARY KEY, USR_LOGIN TEXT, USR_NAME TEXT, USR_RIGHTS INT NOT NULL DEFAULT 0);",
                conn).ExecuteNonQuery();
            Settings = new XmlDocument();
            Directory.CreateDirectory("config");
            if (File.Exists(settingsFile))
                using (Stream s = File.OpenRead(settingsFile)) Settings.Load(s);
            else
                Settings.LoadXml("<settings/>");
            checkCertChain = getBoolSetting("Cryptography", "CheckCertChain", true);
            CheckCRL = getBoolSetting("Cryptography", "CheckCRL", true);
            CheckCRLOnline = getBoolSetting("Cryptography", "CheckCRLOnline", false);
            CheckXmlPath = getSetting("CheckXML", "path");
            UpdatesURL = getSetting("OnlineService", "UpdatesURL");
        }

        public void close()
        {
            Courier.NET.Properties.Settings.Default.Save();
            conn.Close();
            if (Instance == this) Instance = null;
        }

        public override DbConnection getDBConnection() { return conn; }
        public ICourierFilestore getFileStore() { return fileStore; }
        public CourierGUI getGUI() { return CourierGUI.Instance; }
        public string BackupDirectory { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "backup"); } }

        public CourierPluginsManager PluginsManager
        {
            get { return pluginsManager ?? (pluginsManager = new CourierPluginsManager()); }
        }

        /// <summary>The user logged in to the system; a new user gets a row with no rights.</summary>
        public CourierUser User
        {
            get
            {
                if (user == null && (user = AGenericDBRecord.get<CourierUser>("USR_LOGIN=@param1", Environment.UserName)) == null)
                {
                    user = new CourierUser(conn) { login = Environment.UserName, Name = Environment.UserName };
                    user.insert();
                }
                return user;
            }
        }

        public CourierAbonent LocalOrganization
        {
            get { return AGenericDBRecord.get<CourierAbonent>("ABN_LOCAL=1"); }
        }

        public void editLocalOrganization()
        {
            CourierAbonent abn = LocalOrganization ?? new CourierAbonent(conn) { isLocal = true };
            ICourierAbnBaseForm form = PluginsManager.getAbonentEditFormPlugin(abn);
            form.init(this);
            form.edit(abn);
        }

        private XmlElement section(string name, bool create)
        {
            XmlElement s = Settings.DocumentElement[name];
            if (s == null && create) s = (XmlElement)Settings.DocumentElement.AppendChild(Settings.CreateElement(name));
            return s;
        }

        public string getSetting(string sectionName, string key, string def)
        {
            XmlElement s = section(sectionName, false);
            return s != null && s.HasAttribute(key) ? s.GetAttribute(key) : def;
        }

        public string getSetting(string sectionName, string key) { return getSetting(sectionName, key, ""); }

        public bool getBoolSetting(string sectionName, string key, bool def)
        {
            bool res;
            return bool.TryParse(getSetting(sectionName, key, def.ToString()), out res) ? res : def;
        }

        /// <summary>Changes the settings in memory; whoever edits them saves the file.</summary>
        public void setSetting(string sectionName, string key, string value)
        {
            section(sectionName, true).SetAttribute(key, value);
        }

        /// <summary>A host action: ABONENTS_INFO shows the abonents list; any other name runs that action plug-in.</summary>
        public void performAction(string name)
        {
            if (name != "ABONENTS_INFO")
            {
                runAction(name, null);
                return;
            }
            using (Form f = new Form { Text = "Абоненты", Width = 640, Height = 320, Icon = getGUI().Icon })
            {
                ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
                foreach (string c in new string[] { "ID", "Тип", "Код", "Наименование", "Email" }) list.Columns.Add(c, 120);
                foreach (CourierAbonent a in AGenericDBRecord.getAll<CourierAbonent>(null, "ABN_ID"))
                    list.Items.Add(new ListViewItem(new string[] { a.Id.ToString(), a.type, a.code, a.Name, a.email }));
                f.Controls.Add(list);
                f.ShowDialog();
            }
        }

        public bool runAction(string className, string parameter)
        {
            IActionPlugin p = PluginsManager.getActionPlugin(className);
            if (p == null) throw new Exception("Не найден плагин действия " + className);
            return p.execute(this, parameter);
        }

        public CourierDocument getDocument(int id)
        {
            CourierDocument doc = AGenericDBRecord.get<CourierDocument>("DOC_ID=@param1", id);
            if (doc == null) throw new Exception("Документ " + id + " не найден");
            return doc;
        }

        /// <summary>An action is enabled unless a document plug-in of the document turns it off.</summary>
        public bool isActionEnabled(CourierDocument doc, string action)
        {
            return PluginsManager.getDocPlugins(doc.docType, doc.Code, doc).TrueForAll(p => p.isActionEnabled(action));
        }

        private T docPlugin<T>(CourierDocument doc, string action) where T : DefaultDocumentPlugin
        {
            if (!isActionEnabled(doc, action)) throw new Exception("Действие " + action + " недоступно для документа " + doc.Id);
            T p = PluginsManager.getDocPlugin<T>(doc.docType, doc.Code, doc);
            if (p == null) throw new Exception("Не найден плагин " + typeof(T).Name + " для документа " + doc.docType + " " + doc.Code);
            getGUI().selectedDocument = doc;
            return p;
        }

        /// <summary>"New document" menu: the create plug-in of that type and code; the new document id, or null.</summary>
        public int? createDocument(string docType, string code)
        {
            DefaultCreateDocPlugin p = PluginsManager.getDocPlugin<DefaultCreateDocPlugin>(docType, code, null);
            if (p == null) throw new Exception("Не найден плагин создания документа " + docType + " " + code);
            CourierAbonent local = LocalOrganization;
            if (local == null || !p.isAvailableForAbonent(local))
                throw new Exception("Создание документа " + docType + " недоступно для локальной организации");
            p.docDescription = docType + " " + code;
            return p.createDoc(docType, code, "", null);
        }

        public bool editDocument(int id) { return docPlugin<DefaultEditDocPlugin>(getDocument(id), "EDIT").edit(); }
        public void viewDocument(int id) { docPlugin<DefaultEditDocPlugin>(getDocument(id), "VIEW").view(); }
        public void viewDocumentAsText(int id) { docPlugin<DefaultEditDocPlugin>(getDocument(id), "TEXT").viewDocAsText(); }
        public void previewDocument(int id) { docPlugin<DefaultEditDocPlugin>(getDocument(id), "PREVIEW").previewDocument(); }
        public void signDocument(int id) { docPlugin<DefaultSignDocPlugin>(getDocument(id), "SIGN").sign(); }

        /// <summary>Returns the path of the attachment written to the outbox.</summary>
        public string sendDocument(int id) { return docPlugin<ExchangeDocPlugin534Base>(getDocument(id), "SEND").send(); }

        /// <summary>A mail attachment arrives: it is put into inbox/&lt;sender email&gt;/ and the mail action plug-in takes it from there.</summary>
        public bool receiveFile(string file, string senderEmail)
        {
            Type t = PluginsManager.getMailAction();
            if (t == null) throw new Exception("Не найден плагин обработки почты");
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "inbox", senderEmail);
            Directory.CreateDirectory(dir);
            File.Copy(file, Path.Combine(dir, Path.GetFileName(file)), true);
            return runAction(t.Name, null);
        }
    }
}
