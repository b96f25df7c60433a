/*
 * Document viewer that adds a toolbar button exporting the selected report to a
 * semicolon-separated CSV file. The export decodes the document content as Windows-1251 and parses
 * it as XML. It then writes a header line of the first row element's attribute names, followed by
 * one line of attribute values per row element. Each line gets its trailing separator replaced by
 * CRLF. The user picks the target file, and it is written in Windows-1251.
 */
using Courier.NET.DB;
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using MelveLin.GUI;
using Courier.NET.VisualComponents;
using System.Xml;
using System.IO;

namespace CourierPluginSoedReport
{
    public partial class ReportViewDocForm : Courier.NET.ViewDocForm
    {
        public ReportViewDocForm()
        {
            InitializeComponent();
            AddExportButton();
        }

        private void AddExportButton()
        {

            ToolStripButton toolButton = new ToolStripButton();
            toolButton.Text = "Экспорт в csv";
            toolButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            toolButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            toolButton.Image = GenericArmGUI.iconsCache.getIcon(@"csvExport.png", 16);
        
            toolStrip1.Items.Add(toolButton); 

            toolButton.Click += new EventHandler(exportBtn_Click);
        }

        private void exportBtn_Click(Object sender, EventArgs e)
        {
            // The export acts on the document selected in the main GUI, not on a document held by
            // this form.
            CourierDocument doc = GenericArmGUI.getInstance().getSelectedDocument() as CourierDocument;
            // The content is decoded as Windows-1251 before XML parsing.
            string strDocContent = Encoding.GetEncoding(1251).GetString(doc.getDocContent());

            XmlDocument docReport = new XmlDocument();
            docReport.LoadXml(strDocContent);

            // GetElementsByTagName finds row elements at any depth in the report.
            XmlNodeList nodeList = docReport.GetElementsByTagName("row");

            if (nodeList.Count == 0)
            {
                GenericArmGUI.getInstance().showMessage("Отчет пуст. Данные не могут быть выгружены");
                return;
            }
            string content = "";
            // Header names come from the first row only and are written unquoted. Each later row
            // is written in its own attribute order.
            foreach (XmlAttribute attr in nodeList[0].Attributes)
            {
                content += attr.Name + ";";
            }
            content = NewCSVRow(content);
       
            foreach (XmlNode node in nodeList)
            {
                foreach (XmlAttribute attr in node.Attributes)
                {
                    // A value holding ";", a quote or a line break is quoted, with its quotes doubled.
                    content += (attr.Value.IndexOfAny(new[] { ';', '"', '\r', '\n' }) < 0 ? attr.Value : "\"" + attr.Value.Replace("\"", "\"\"") + "\"") + ";";
                }
               
                content = NewCSVRow(content);
            }
            
            if (string.IsNullOrEmpty(content))
            {
                GenericArmGUI.getInstance().showMessage("Отчет пуст. Данные не могут быть выгружены");
                return;
            }

            // The default file name is the document's file name with its extension replaced by
            // .csv.
            string file = GenericArmGUI.showSaveFileDlg("Соранить отчет в csv", "*.csv|*.csv", Path.GetFileNameWithoutExtension(doc.filename) + ".csv");
            // An empty result means the dialog was cancelled, and no file is written.
            if (string.IsNullOrEmpty(file))
                return;
            File.WriteAllText(file, content, Encoding.GetEncoding(1251));
            
        }

        private string NewCSVRow(string s)
        {
            // Drops the last character, the trailing ";", and adds CRLF. For example,
            // "a;b\r\n1;2;" becomes "a;b\r\n1;2\r\n".
            return s.Substring(0, s.Length - 1) + "\r\n";
        }
    }
}
