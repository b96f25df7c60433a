/*
 * Handles SOEDREP-REQUEST documents: viewing renders the stored XML content as a print form in a
 * dialog, and editing opens a form chosen by document type, code and version. Editing preselects
 * the recipient whose email matches the Получатель element and passes the first Документ element
 * to the form. On confirmation it writes the chosen recipient back into the XML, saves the record,
 * and then stores the XML serialized as Windows-1251.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Courier.NET.engine;
using Courier.NET.GUI;
using MelveLin.util;
using Courier.NET.DB;
using MelveLin.engine;

namespace CourierPluginSoedReport
{
    [CourierDocPlugin]
    public class EditSoedRequestPlugin : DefaultEditDocPlugin
    {
        /// <summary>
        /// Hook for subclasses; the default returns the given document unchanged.
        /// </summary>
        protected virtual XmlDocument ParseXML(XmlDocument xml)
        {
            return xml;
        }

        protected override void init()
        {
            base.init();
            // Assigned after base.init() so this type replaces anything the base set.
            docType = "SOEDREP-REQUEST";
        }

        public override XmlDocument getViewContent()
        {
            XmlDocument xmlDoc = new XmlDocument();
            // Without a resolver, external DTDs or entities referenced in the content are not
            // fetched during loading.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(document.getDocContentXML());
            return xmlDoc;
        }

        public override void view()
        {
            using (ReportViewDocForm repView = new ReportViewDocForm())
            {
                repView.Text = "Просмотр документа " + document.filename + " " + document.description;
                XmlDocument xmlSoed = getViewContent();

                // The browser is pointed at tmp/view.htm under the startup folder only when the
                // transform reports success.
                if (!XsltDocTransformer.transformDocument(xmlSoed.InnerXml, document, false))
                    MessageBox.Show("Не удалось отобразить печатную форму  (см. лог)!");
                else
                {
                    MelveLin.GUI.GenericArmGUI.navigate(repView.WebBrowser, "file://" + Application.StartupPath + "/tmp/view.htm");
                    repView.ShowDialog();
                }
            }
        }

        public override bool edit()
        {
            DefaultSoedReportForm docForm = (DefaultSoedReportForm)engine.PluginsManager.getDocFormPlugin(document.docType, document.Code, document.version);
            if (docForm == null)
            {
                MessageBox.Show("Не удалось найти форму редактирования для документа " + 
                                document.docType + " " + document.Code + " " + document.version);
                return false;
            }
            docForm.init(engine);
            docForm.Document = document;
            
            List<CourierAbonent> rcptAbnt = AGenericDBRecord.getAll<CourierAbonent>("ABN_TYPE='СОЭД'", "ABN_CODE");
            docForm.fillRcptBox(rcptAbnt);
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            string cnt = document.getDocContentXML();
            xml.LoadXml(cnt);
            // Indexing an empty node list yields null, so content without Получатель leaves
            // emailTo empty.
            XmlNode receiverNode = xml.GetElementsByTagName("Получатель")[0];
            string emailTo = "";
            if (receiverNode != null)
                try
                {
                    emailTo = receiverNode.Attributes["Email"].Value;
                }
                catch { }

            // Stays -1 when the email is empty or no СОЭД abonent matches it.
            int recvId = -1;
            if (!string.IsNullOrEmpty(emailTo))
            {
                foreach (CourierAbonent abnt in rcptAbnt)
                {
                    // Exact, case-sensitive comparison; the first match in ABN_CODE order wins.
                    if (abnt.email.Equals(emailTo))
                    {
                        recvId = abnt.Id;
                        break;
                    }
                }
            }
            docForm.SelectItemByID(recvId);

            XmlNodeList list = xml.DocumentElement.GetElementsByTagName("Документ");
            XmlNode docNode = list[0];
            bool result = docForm.edit(docNode);

            // Cancelling returns before the document record or its content is touched.
            if (!result) return false;
            document.description = docForm.Description;
            document.lastEditedDate = DateTime.Now;
            // int.Parse throws if the selected item's value is not an integer.
            document.receiverAbnId = int.Parse(((TextAndValueItem)docForm.rcptBox.SelectedItem).value);

            // Must run before serialization below so the saved XML carries the newly chosen
            // recipient.
            SaveReceiverChanges(xml, document.receiverAbnId);

            document.update();
            
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            XmlWriter writer = new XmlTextWriter(stream, Encoding.GetEncoding("Windows-1251"));
            xml.WriteTo(writer);
            writer.Flush();
            // Rewind so the reader starts at the beginning of what the writer produced.
            stream.Position = 0;
            System.IO.StreamReader sr = new System.IO.StreamReader(stream, Encoding.GetEncoding("Windows-1251"));
            cnt = sr.ReadToEnd();
            document.updateDocContentXML(cnt);
            document.updateDocStateWithDate(document.state, "DOC_LAST_EDITED_DATE");
            return true;
        }

        private void SaveReceiverChanges(XmlDocument xml, int id)
        {
            // Expects a Получатель element with Код, Email and Наименование attributes; if any is
            // missing, setting its Value throws.
            CourierAbonent abnt = AGenericDBRecord.get<CourierAbonent>("ABN_ID=@param1", id);
            XmlNode receiverNode = xml.GetElementsByTagName("Получатель")[0];
            receiverNode.Attributes["Код"].Value = abnt.code;
            receiverNode.Attributes["Email"].Value = abnt.email;
            receiverNode.Attributes["Наименование"].Value = abnt.Name;
        }

    }
}
