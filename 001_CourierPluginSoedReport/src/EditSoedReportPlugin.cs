/*
 * Handles display of SOEDREPORT documents. view() passes the document's view XML through the
 * ParseXML hook, then hands it as a string to XsltDocTransformer. Only if that step succeeds does
 * it open tmp/view.htm under the application folder in a modal browser dialog. viewDocAsText()
 * shows the raw content bytes as text instead. The preview methods only delegate to the base
 * class.
 */
namespace CourierPluginSoedReport
{
    using MelveLin.GUI;
    using MelveLin.util;
    using Courier.NET.engine;
    using Courier.NET.GUI;
    using System.Windows.Forms;
    using System.Xml;

    [CourierDocPlugin]
    public class EditSoedReportPlugin : DefaultEditDocPlugin
    {
        /// <summary>
        /// Extension point that lets a subclass rewrite the view XML before transformation; the
        /// default returns the same instance unchanged.
        /// </summary>
        protected virtual XmlDocument ParseXML(XmlDocument xml)
        {
            return xml;
        }

        protected override void init()
        {
            base.init();
            // Assigned after base.init() so this value replaces any docType the base sets.
            this.docType = "SOEDREPORT";
        }

        public override void view()
        {
            // The using block disposes the form whether the dialog was shown or the error message
            // was taken instead.
            using (ReportViewDocForm form = new ReportViewDocForm())
            {
                form.Text = "Просмотр документа " + base.document.filename + " " + base.document.description;
                XmlDocument viewContent = this.ParseXML(this.getViewContent());
                // The third argument is passed as false; on failure no page is loaded, and the
                // message points the user to the log.
                if (XsltDocTransformer.transformDocument(viewContent.InnerXml, base.document, false))
                {
                    GenericArmGUI.navigate(form.WebBrowser, "file://" + Application.StartupPath + "/tmp/view.htm");
                    form.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Не удалось отобразить печатную форму  (см. лог)!");
                }
            }
        }

        public override void previewDocument()
        {
            base.previewDocument();
        }

        protected override XmlDocument getPreviewDocXMLContent()
        {
            return base.getPreviewDocXMLContent();
        }

        public override void viewDocAsText()
        {
            byte[] docContent = base.document.getDocContent();
            GenericArmGUI.getInstance().lastIELinkLocal = false;
            base.viewFileAsText(base.document.filename, base.getContentInWin1251(docContent));
        }
    }
}
