/*
 * Builds an administrator-only "SOEDREP-REQUEST" document that asks a СОЭД abonent for one of the
 * listed report types. createDoc finds the edit form for the requested type, code and version, and
 * loads the СОЭД abonents into the form's recipient box. It then creates the document header and
 * lets the form edit the XML body. If the user confirms, it takes the receiver and description
 * from the form, inserts the document and stores the edited XML as Windows-1251 text. SOEDs keeps
 * the abonent list from the last createDoc call.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using MelveLin.engine;
using Courier.NET.DB;
using Courier.NET.engine;
using Courier.NET.VisualComponents;
using System.Collections.Generic;
using System.Text;
using MelveLin.util;
using System.IO;
using MelveLin.GUI;

namespace CourierPluginSoedReport
{
	/// <summary>
	/// Плагин для создания запросов на формирование отчетов ЭМ
	/// </summary>
    [CourierDocPlugin]
    public class CreateSoedRepReqPlugin:DefaultCreateDocPlugin
    {
        public const string RequestDocCode = "01";//код документа "Запрос на формирование отчета"

        public const string ReportDocType_NP = "NP";
        public const string ReportDocType_NO = "NO";
        public const string ReportDocType_ONEWIN = "ONEWIN";
        public const string ReportDocType_ERROR = "ERROR";
        public const string ReportDocType_TRAF = "TRAF";
        public const string ReportDocType_ABN = "ABN";
        public const string ReportDocType_DIAGABN = "DIAGABN";
        public const string ReportDocType_STAT_NO = "STAT_NO";
        public const string ReportDocType_STAT_OW = "STAT_OW";
        public const string ReportDocType_MSG = "MSG";
        public const string ReportDocType_DIAGDB = "DIAGDB";

        /// <summary>
        /// Filled on the first read of ReportsList; since it is public, assigning it directly
        /// replaces what ReportsList returns.
        /// </summary>
        public static List<string> reports = null;

        //Типы доступных отчетов
        public static List<string> ReportsList
        {
            get
            {
                if (reports == null)
                {
                    // Nine codes go in, in this order; STAT_NO and STAT_OW are declared above but
                    // not added.
                    reports = new List<string>();
                    reports.Add(ReportDocType_NP);
                    reports.Add(ReportDocType_NO);
                    reports.Add(ReportDocType_ONEWIN);
                    reports.Add(ReportDocType_ERROR);
                    reports.Add(ReportDocType_TRAF);
                    reports.Add(ReportDocType_ABN);
                    reports.Add(ReportDocType_DIAGABN);
                    reports.Add(ReportDocType_MSG);
                    reports.Add(ReportDocType_DIAGDB);
                    return reports;
                }
                else
                    return reports;
            }
        }

        private List<CourierAbonent> soeds;//Список абонентов с типом СОЭД, из их доступных отчетов можно сформировать запрос         

        //Данное действие может выполнять только администратор
        public override bool isAvailableForAbonent(CourierAbonent abn)
        {
            // Exact, case-sensitive match on the abonent type string; any other type, including a
            // differently cased one, gets false.
            return abn.type.Equals("Администратор");
        }
        
		protected override void init()
		{
			base.init();
			// Set after base.init() so this value is the one in effect for the plugin.
			docType = "SOEDREP-REQUEST";
		}

        public List<CourierAbonent> SOEDs
        {
            get { return soeds; }
            set { soeds = value; }
        }

        /// <summary>
        /// Builds a request document for the chosen report form and returns its Id, or null when no
        /// form is found, no СОЭД abonent exists or the user cancels.
        /// </summary>
        public override int? createDoc(string doctype, string code, string version, CourierDocument docToClone)
		{	
			
			// The form plugin is looked up by the same doctype, code and version that the document
			// is later initialised with.
			DefaultSoedReportForm form = (DefaultSoedReportForm)engine.PluginsManager.getDocFormPlugin(doctype, code, version);
			if (form == null)
			{
				MessageBox.Show("Не удалось найти форму редактирования для документа " + doctype + " " + code + " " + version);
				return null;
			}
            List<CourierAbonent> allSoedAbns;//												доступные отчеты из типов только СОЭДов
            allSoedAbns = CourierAbonent.getAll<CourierAbonent>("ABN_TYPE='СОЭД'", "ABN_CODE");
            SOEDs = allSoedAbns;
            // Checked before any form setup or document creation, so nothing is built or stored
            // when the list is empty.
            if (allSoedAbns.Count == 0)
            {
                MessageBox.Show("Не найдено ни одного абонента типа СОЭД");
                return null;
            }

			form.init(engine);
            form.fillRcptBox(allSoedAbns);

			document = new CourierDocument(engine.getDBConnection(),engine);
            // The first СОЭД abonent is the provisional receiver.
            document.init(doctype, code, version, TextUtils.getGUIDNoDashes() + ".xml", docDescription, engine.LocalOrganization.Id, allSoedAbns[0].Id, "CHECKED");//получатель по умолчанию - первый из списка абонентов

			XmlDocument xml = document.generateXmlHeaders();
			XmlNode parent = document.getDocumentXmlNode(xml);

			form.Document = document;
			
			// A false result means the user backed out; the document has not been inserted yet, so
			// nothing is saved.
			if (!form.edit(parent))
				return null;

            // The recipient chosen in the form replaces the provisional receiver; the item's value
            // string must parse as an integer abonent Id.
            document.receiverAbnId = int.Parse(((TextAndValueItem)form.rcptBox.SelectedItem).value);

            document.description = form.Description;

			document.insert();
			
			// The edited XML tree is written to memory in Windows-1251 and read back with the same
			// encoding, so the stored string matches the declared encoding.
			MemoryStream memstrm = new MemoryStream();
			XmlWriter wr = new XmlTextWriter(memstrm, Encoding.GetEncoding("Windows-1251"));
			xml.WriteTo(wr);
			wr.Flush();
			// Rewinding is required because the writer leaves the stream position at the end, and
			// the reader would otherwise read nothing.
			memstrm.Position = 0;
			StreamReader rdr = new StreamReader(memstrm, Encoding.GetEncoding("Windows-1251"));
			String strFileContent = rdr.ReadToEnd();

			document.insertDocContentXML(strFileContent);

			return document.Id;   
		}
    }
}
