// Stand-in for the host's Courier.NET.DB: abonent, document and user records kept in the SQLite file courier6.sdf.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using System.Xml;
using Courier.NET.engine;
using MelveLin.engine;
using MelveLin.util;

namespace Courier.NET.DB
{
    /// <summary>A row of one table, read and written by column name.</summary>
    public abstract class AGenericDBRecord
    {
        protected DbConnection conn;

        public int Id { get; protected set; }

        internal abstract string table { get; }
        internal abstract string idColumn { get; }
        internal abstract void read(DbDataReader r);
        internal abstract void write(Dictionary<string, object> cols);

        protected AGenericDBRecord(DbConnection conn)
        {
            this.conn = conn ?? CourierEngine.Instance.getDBConnection();
        }

        /// <summary>The first row matching the condition (its @param1.. bound to args), or null.</summary>
        public static T get<T>(string where, params object[] args) where T : AGenericDBRecord
        {
            List<T> rows = select<T>(where, null, args);
            return rows.Count > 0 ? rows[0] : null;
        }

        public static List<T> getAll<T>(string where, string orderBy) where T : AGenericDBRecord
        {
            return select<T>(where, orderBy, new object[0]);
        }

        private static List<T> select<T>(string where, string orderBy, object[] args) where T : AGenericDBRecord
        {
            T proto = (T)Activator.CreateInstance(typeof(T), true);
            DbCommand cmd = DBHelper.createCommand("SELECT * FROM " + proto.table
                + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where)
                + (string.IsNullOrEmpty(orderBy) ? "" : " ORDER BY " + orderBy), proto.conn);
            for (int i = 0; i < args.Length; i++)
                DBHelper.addWithValue(cmd, "param" + (i + 1), args[i]);
            List<T> res = new List<T>();
            using (DbDataReader r = cmd.ExecuteReader())
                while (r.Read())
                {
                    T rec = (T)Activator.CreateInstance(typeof(T), true);
                    rec.Id = Convert.ToInt32(r[proto.idColumn]);
                    rec.read(r);
                    res.Add(rec);
                }
            return res;
        }

        /// <summary>Adds a row with the next free id of the table and returns that id.</summary>
        internal static int insertRow(DbConnection conn, string table, string idColumn, Dictionary<string, object> cols)
        {
            int id = Convert.ToInt32(DBHelper.createCommand("SELECT IFNULL(MAX(" + idColumn + "),0)+1 FROM " + table, conn).ExecuteScalar());
            cols[idColumn] = id;
            DbCommand cmd = DBHelper.createCommand("INSERT INTO " + table + " (" + string.Join(",", cols.Keys) + ") VALUES (@" + string.Join(",@", cols.Keys) + ")", conn);
            foreach (KeyValuePair<string, object> c in cols) DBHelper.addWithValue(cmd, c.Key, c.Value);
            cmd.ExecuteNonQuery();
            return id;
        }

        public void insert()
        {
            Dictionary<string, object> cols = new Dictionary<string, object>();
            write(cols);
            Id = insertRow(conn, table, idColumn, cols);
        }

        public void update()
        {
            Dictionary<string, object> cols = new Dictionary<string, object>();
            write(cols);
            List<string> sets = new List<string>();
            foreach (string c in cols.Keys) sets.Add(c + "=@" + c);
            cols[idColumn] = Id;
            DbCommand cmd = DBHelper.createCommand("UPDATE " + table + " SET " + string.Join(",", sets) + " WHERE " + idColumn + "=@" + idColumn, conn);
            foreach (KeyValuePair<string, object> c in cols) DBHelper.addWithValue(cmd, c.Key, c.Value);
            cmd.ExecuteNonQuery();
        }

        internal static string str(DbDataReader r, string col) { return r[col] is DBNull ? null : Convert.ToString(r[col]); }
        internal static int num(DbDataReader r, string col) { return r[col] is DBNull ? 0 : Convert.ToInt32(r[col]); }
        internal static DateTime date(DbDataReader r, string col)
        {
            object v = r[col];
            return v is DBNull ? DateTime.MinValue : v is DateTime ? (DateTime)v : DateTime.Parse(v.ToString());
        }
    }

    /// <summary>ABONENTS row. The local organisation has ABN_LOCAL=1; extra fields of plug-in edit forms are kept as XML in ABN_PARAMS.</summary>
    public class CourierAbonent : AGenericDBRecord
    {
        public string Name { get; set; }
        public string code, email, type, subjectIdentifier;
        public bool blocked, isLocal;
        internal XmlDocument parameters = new XmlDocument();

        private CourierAbonent() : this(null) { }

        public CourierAbonent(DbConnection conn) : base(conn)
        {
            parameters.LoadXml("<Параметры/>");
        }

        internal override string table { get { return "ABONENTS"; } }
        internal override string idColumn { get { return "ABN_ID"; } }

        internal override void read(DbDataReader r)
        {
            Name = str(r, "ABN_NAME"); code = str(r, "ABN_CODE"); email = str(r, "ABN_EMAIL"); type = str(r, "ABN_TYPE");
            subjectIdentifier = str(r, "ABN_SUBJ_ID"); blocked = num(r, "ABN_BLOCKED") != 0; isLocal = num(r, "ABN_LOCAL") != 0;
            if (!string.IsNullOrEmpty(str(r, "ABN_PARAMS"))) parameters.LoadXml(str(r, "ABN_PARAMS"));
        }

        internal override void write(Dictionary<string, object> c)
        {
            c["ABN_NAME"] = Name ?? ""; c["ABN_CODE"] = code ?? ""; c["ABN_EMAIL"] = email ?? ""; c["ABN_TYPE"] = type ?? "";
            c["ABN_SUBJ_ID"] = subjectIdentifier; c["ABN_BLOCKED"] = blocked ? 1 : 0; c["ABN_LOCAL"] = isLocal ? 1 : 0;
            c["ABN_PARAMS"] = parameters.OuterXml;
        }
    }

    /// <summary>USERS row; rights are the bits of USR_RIGHTS.</summary>
    public class CourierUser : AGenericDBRecord
    {
        public string login, Name;
        public int rights;

        private CourierUser() : this(null) { }
        public CourierUser(DbConnection conn) : base(conn) { }

        internal override string table { get { return "USERS"; } }
        internal override string idColumn { get { return "USR_ID"; } }

        internal override void read(DbDataReader r)
        {
            login = str(r, "USR_LOGIN"); Name = str(r, "USR_NAME"); rights = num(r, "USR_RIGHTS");
        }

        internal override void write(Dictionary<string, object> c)
        {
            c["USR_LOGIN"] = login; c["USR_NAME"] = Name; c["USR_RIGHTS"] = rights;
        }

        /// <summary>Reloads this record from the row with the given id.</summary>
        public void getById(int id)
        {
            CourierUser u = get<CourierUser>("USR_ID=@param1", id);
            Id = u.Id; login = u.login; Name = u.Name; rights = u.rights;
        }
    }

    /// <summary>
    /// DOCS row. The document's XML (headers and fields) is in DOC_CONTENT_XML; its main content is the file
    /// DOC_FILENAME in the file store, or, while there is no such file, that XML in Windows-1251.
    /// </summary>
    public class CourierDocument : AGenericDBRecord, IGenericArmDocument
    {
        public const string STATE_RECEIVED = "RECEIVED";

        protected CourierEngine engine;
        public string docType, version, filename, description, GUID;
        public string Code { get; set; }
        public string state { get; set; }
        public string extState { get; set; }
        public int senderAbnId, receiverAbnId;
        public bool isIncoming;
        public DateTime createDate, transferDate, lastEditedDate;

        private CourierDocument() : this(null, CourierEngine.Instance) { }

        public CourierDocument(DbConnection conn, CourierEngine engine) : base(conn)
        {
            this.engine = engine;
        }

        internal override string table { get { return "DOCS"; } }
        internal override string idColumn { get { return "DOC_ID"; } }

        public void init(string docType, string code, string version, string filename, string description, int senderAbnId, int receiverAbnId, string state)
        {
            this.docType = docType; Code = code; this.version = version; this.filename = filename; this.description = description;
            this.senderAbnId = senderAbnId; this.receiverAbnId = receiverAbnId; this.state = state;
            extState = "";
            GUID = TextUtils.getGUIDNoDashes();
            createDate = lastEditedDate = DateTime.Now;
        }

        internal override void read(DbDataReader r)
        {
            docType = str(r, "DOC_TYPE"); Code = str(r, "DOC_CODE"); version = str(r, "DOC_VERSION"); filename = str(r, "DOC_FILENAME");
            description = str(r, "DOC_DESCRIPTION"); senderAbnId = num(r, "DOC_SENDER_ABN_ID"); receiverAbnId = num(r, "DOC_RECEIVER_ABN_ID");
            state = str(r, "DOC_STATE"); extState = str(r, "DOC_EXT_STATE"); GUID = str(r, "DOC_GUID"); isIncoming = num(r, "DOC_IS_INCOMING") != 0;
            createDate = date(r, "DOC_CREATE_DATE"); transferDate = date(r, "DOC_TRANSFER_DATE"); lastEditedDate = date(r, "DOC_LAST_EDITED_DATE");
        }

        internal override void write(Dictionary<string, object> c)
        {
            c["DOC_TYPE"] = docType; c["DOC_CODE"] = Code; c["DOC_VERSION"] = version; c["DOC_FILENAME"] = filename ?? "";
            c["DOC_DESCRIPTION"] = description; c["DOC_SENDER_ABN_ID"] = senderAbnId; c["DOC_RECEIVER_ABN_ID"] = receiverAbnId;
            c["DOC_STATE"] = state; c["DOC_EXT_STATE"] = extState ?? ""; c["DOC_GUID"] = GUID; c["DOC_IS_INCOMING"] = isIncoming ? 1 : 0;
            c["DOC_CREATE_DATE"] = createDate; c["DOC_TRANSFER_DATE"] = transferDate; c["DOC_LAST_EDITED_DATE"] = lastEditedDate;
        }

        public CourierAbonent getSender() { return get<CourierAbonent>("ABN_ID=@param1", senderAbnId); }
        public CourierAbonent getRecipient() { return get<CourierAbonent>("ABN_ID=@param1", receiverAbnId); }

        /// <summary>Document XML skeleton: Сообщение with the recipient (Получатель) and an empty Документ.</summary>
        public XmlDocument generateXmlHeaders()
        {
            XmlDocument xml = new XmlDocument();
            xml.AppendChild(xml.CreateXmlDeclaration("1.0", "windows-1251", null));
            XmlElement root = (XmlElement)xml.AppendChild(xml.CreateElement("Сообщение"));
            XmlElement rcpt = (XmlElement)root.AppendChild(xml.CreateElement("Получатель"));
            CourierAbonent r = getRecipient();
            rcpt.SetAttribute("Код", r == null ? "" : r.code);
            rcpt.SetAttribute("Email", r == null ? "" : r.email);
            rcpt.SetAttribute("Наименование", r == null ? "" : r.Name);
            root.AppendChild(xml.CreateElement("Документ"));
            return xml;
        }

        public XmlNode getDocumentXmlNode(XmlDocument xml) { return xml.SelectSingleNode("Сообщение/Документ"); }

        public void insertDocContentXML(string xml) { updateDocContentXML(xml); }
        public void updateDocContentXML(XmlDocument xml) { updateDocContentXML(xml.OuterXml); }

        public void updateDocContentXML(string xml)
        {
            DbCommand cmd = DBHelper.createCommand("UPDATE DOCS SET DOC_CONTENT_XML=@x WHERE DOC_ID=@id", conn);
            DBHelper.addWithValue(cmd, "x", xml);
            DBHelper.addWithValue(cmd, "id", Id);
            cmd.ExecuteNonQuery();
        }

        public string getDocContentXML()
        {
            DbCommand cmd = DBHelper.createCommand("SELECT DOC_CONTENT_XML FROM DOCS WHERE DOC_ID=@id", conn);
            DBHelper.addWithValue(cmd, "id", Id);
            object v = cmd.ExecuteScalar();
            return v is string ? (string)v : null;
        }

        public byte[] getDocContent()
        {
            byte[] data = engine.getFileStore().readFile(Id, filename);
            if (data != null) return data;
            string xml = getDocContentXML();
            return xml == null ? null : Encoding.GetEncoding(1251).GetBytes(xml);
        }

        internal void setDocContent(byte[] data)
        {
            if (!engine.getFileStore().writeFile(Id, filename, data))
                throw new Exception("Ошибка записи файла " + filename + " в хранилище");
        }

        public void updateDocStateWithDate(string state, string dateColumn)
        {
            this.state = state;
            DbCommand cmd = DBHelper.createCommand("UPDATE DOCS SET DOC_STATE=@s, " + dateColumn + "=@d WHERE DOC_ID=@id", conn);
            DBHelper.addWithValue(cmd, "s", state);
            DBHelper.addWithValue(cmd, "d", DateTime.Now);
            DBHelper.addWithValue(cmd, "id", Id);
            cmd.ExecuteNonQuery();
        }

        public void addDocHistoryItem(string level, string source, string text)
        {
            addDocHistoryItem(level, source, text, null);
        }

        public void addDocHistoryItem(string level, string source, string text, int? linkedDocId)
        {
            Dictionary<string, object> c = new Dictionary<string, object>();
            c["HIST_DOC_ID"] = Id; c["HIST_DATE"] = DateTime.Now; c["HIST_LEVEL"] = level; c["HIST_SOURCE"] = source;
            c["HIST_TEXT"] = text; c["HIST_USER_ID"] = engine.User.Id; c["HIST_LINKED_DOC_ID"] = linkedDocId;
            insertRow(conn, "DOC_HISTORY", "HIST_ID", c);
        }
    }
}
