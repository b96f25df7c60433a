// Stand-in for the host's document plug-in bases (Courier.NET.engine): create, edit/view, sign and the common base.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Courier.NET.DB;
using Courier.NET.GUI;
using MelveLin.GUI;
using MelveLin.util;

namespace Courier.NET.engine
{
    /// <summary>Common base of the document plug-ins; init() sets the docType (and code) the plug-in serves.</summary>
    public abstract class DefaultDocumentPlugin
    {
        protected internal string docType;
        /// <summary>The document code served; null or empty serves every code of docType.</summary>
        protected internal string code;
        protected internal CourierEngine engine;
        protected internal CourierDocument document;

        protected internal virtual void init() { }

        /// <summary>Whether the host menu action (EDIT, VIEW, CHECK, SIGN, SEND...) may be used on the document.</summary>
        public virtual bool isActionEnabled(string actionName) { return true; }
    }

    public abstract class DefaultCreateDocPlugin : DefaultDocumentPlugin
    {
        /// <summary>Description of a new document, set by the host from the menu item.</summary>
        protected internal string docDescription;

        public virtual bool isAvailableForAbonent(CourierAbonent abn) { return true; }

        /// <summary>Creates a document and returns its id, null when nothing was created.</summary>
        public abstract int? createDoc(string doctype, string code, string version, CourierDocument docToClone);
    }

    /// <summary>Edit, view, print preview and text view of a document.</summary>
    public class DefaultEditDocPlugin : DefaultDocumentPlugin
    {
        /// <summary>The XML shown by view(): the document's main content.</summary>
        public virtual XmlDocument getViewContent() { return XmlUtil.loadFromBytes(document.getDocContent()); }

        protected virtual XmlDocument getPreviewDocXMLContent() { return getViewContent(); }

        public virtual void view() { show(getViewContent(), "Просмотр документа "); }

        public virtual void previewDocument() { show(getPreviewDocXMLContent(), "Печатная форма документа "); }

        private void show(XmlDocument xml, string title)
        {
            if (!XsltDocTransformer.transformDocument(xml.OuterXml, document, false))
            {
                GenericArmGUI.getInstance().showErrorMessage("Не удалось отобразить печатную форму (см. лог)!", title);
                return;
            }
            using (ViewDocForm form = new ViewDocForm())
            {
                form.Text = title + document.filename + " " + document.description;
                GenericArmGUI.navigate(form.WebBrowser, "file://" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tmp", "view.htm"));
                form.ShowDialog();
            }
        }

        public virtual void viewDocAsText() { viewFileAsText(document.filename, getContentInWin1251(document.getDocContent())); }

        protected void viewFileAsText(string name, string text)
        {
            using (Form f = new Form { Text = name, Width = 700, Height = 500 })
            {
                f.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Text = text });
                if (Application.OpenForms.Count > 0) f.Icon = Application.OpenForms[0].Icon;
                f.ShowDialog();
            }
        }

        protected string getContentInWin1251(byte[] content) { return Encoding.GetEncoding(1251).GetString(content); }

        public virtual bool edit()
        {
            GenericArmGUI.getInstance().showMessage("Документ " + docType + " не редактируется");
            return false;
        }
    }

    /// <summary>
    /// Signing: the user must hold every rights bit the plug-in requires; the signature is a marker file
    /// &lt;filename&gt;.sig (user and SHA-1 of the signed content) in the file store, and the state becomes SIGNED.
    /// </summary>
    public class DefaultSignDocPlugin : DefaultDocumentPlugin
    {
        /// <summary>The document's XML is signed and becomes its main content.</summary>
        protected bool signDocContentXmlAsMainDocContent;

        protected virtual int getRequiredSignRights() { return 0; }

        internal void sign()
        {
            CourierUser user = engine.User;
            int rights = getRequiredSignRights();
            if ((user.rights & rights) != rights)
                throw new Exception("У пользователя " + user.Name + " нет прав на подпись документа " + docType);
            byte[] content = signDocContentXmlAsMainDocContent ? Encoding.GetEncoding(1251).GetBytes(document.getDocContentXML()) : document.getDocContent();
            if (signDocContentXmlAsMainDocContent) document.setDocContent(content);
            string digest = BitConverter.ToString(SHA1.Create().ComputeHash(content)).Replace("-", "");
            if (!engine.getFileStore().writeFile(document.Id, document.filename + ".sig", Encoding.UTF8.GetBytes(user.login + " " + DateTime.Now.ToString("s") + " SHA1 " + digest)))
                throw new Exception("Не удалось сохранить подпись документа " + document.Id);
            document.updateDocStateWithDate("SIGNED", "DOC_LAST_EDITED_DATE");
            document.addDocHistoryItem("INFO", "SIGN", "Подписан пользователем " + user.Name + ", SHA1 " + digest);
        }
    }
}
