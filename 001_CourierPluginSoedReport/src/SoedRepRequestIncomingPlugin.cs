/*
 * Handles an incoming reply to a SOEDREPORT report request (exchange code 333). processIncoming
 * runs the inherited processing and saves the document only if that succeeds. processMainDoc
 * merges the incoming Документ children into the stored XML. It adds an Отчет node stripped down
 * to its датаОтчета attribute, then checks the Инфо/@Код report code against
 * CreateSoedRepReqPlugin.ReportsList and stores it as the document Code. isMainDoc treats only the
 * first document it is asked about as the main one. updateOriginalDocState marks the original
 * request ACCEPTED or ERROR.
 */
namespace CourierPluginSoedReport
{
    using MelveLin.transport;
    using MelveLin.util;
    using Courier.NET.DB;
    using Courier.NET.engine;
    using CourierPluginNalogPFR.standard_plugins.nalog534;
    using System;
    using System.Xml;

    [CourierDocPlugin]
    public class SoedRepRequestIncomingPlugin : ExchangeIncomingDocPlugin534
    {
        /// <summary>
        /// Per-instance flag that the first isMainDoc call clears, so every later call on the same
        /// instance returns false.
        /// </summary>
        private bool isIncomingMainDoc = true;

        protected override void init()
        {
            base.init();
            base.docType = "SOEDREPORT";
            base.code = "333_1";
            base.transactionType = "ЗапросОтчета";
            base.transactionTypeCode = "1";
            base.mainDocType = "отчет";
            base.mainDocContentType = "xml";
            // The transaction type key and the main document type key both map to the same code
            // "333".
            base.docTypeCodes[base.transactionType] = "333";
            base.docTypeCodes[base.mainDocType] = "333";
            base.exchangeType = "ЗапросОтчетаСОЭД";
            base.exchangeTypeCode = "333";
            this.isConfirmationNeeded = false;
        }

        /// <summary>
        /// Always reports that the original document is needed, regardless of the container.
        /// </summary>
        protected override bool isOrigDocNeeded(UniFormatContainer container)
        {
            return true;
        }

        /// <summary>
        /// Empty override with no base call, so the inherited package description check is skipped
        /// for this exchange.
        /// </summary>
        protected override void checkPackageDescription(UniFormatContainer container)
        {
        }

        protected override void checkPackageDescriptionXml()
        {
        }

        /// <summary>
        /// Calls the base implementation first, then reloads the stored content and merges the
        /// incoming parts into it.
        /// </summary>
        protected override void processMainDoc(UniFormDocument uniDoc)
        {
            base.processMainDoc(uniDoc);
            XmlDocument incomingXml = XmlUtil.loadFromBytes(uniDoc.DocContent);
            XmlDocument storedXml = new XmlDocument();
            storedXml.LoadXml(base.document.getDocContentXML());
            // Incoming nodes belong to another XmlDocument, so ImportNode copies each one before
            // it is appended; appending them directly would throw.
            XmlNode docNode = storedXml.SelectSingleNode("Сообщение/Документ");
            foreach (XmlNode newChild in incomingXml.SelectSingleNode("Сообщение/Документ"))
            {
                docNode.AppendChild(storedXml.ImportNode(newChild, true));
            }
            XmlNode reportNode = incomingXml.SelectSingleNode("Сообщение/Отчет");
            // The attribute is captured before RemoveAll, which strips both children and
            // attributes. Re-appending it leaves, for example, <Отчет датаОтчета="…"
            // a="1"><x/></Отчет> as <Отчет датаОтчета="…"/>.
            XmlAttribute attribute = reportNode.Attributes["датаОтчета"];
            reportNode.RemoveAll();
            reportNode.Attributes.Append(attribute);
            storedXml.SelectSingleNode("Сообщение").AppendChild(storedXml.ImportNode(reportNode, true));
            // The merged XML is written to the document before the report code is read, so the
            // exceptions below occur after this update.
            base.document.updateDocContentXML(storedXml);
            string reportCode = "";
            try
            {
                // On an empty Инфо list the indexer returns null, and a missing Код attribute also
                // fails; every such failure becomes the single message below.
                reportCode = incomingXml.GetElementsByTagName("Инфо")[0].Attributes["Код"].Value;
            }
            catch
            {
                throw new Exception("Не удалось определить тип отчета. Отсутствует атрибут Код!");
            }
            if (!CreateSoedRepReqPlugin.ReportsList.Contains(reportCode))
            {
                throw new Exception("Неизвестный тип отчета " + reportCode);
            }
            base.document.Code = reportCode;
        }

        /// <summary>
        /// Only the first document passed in counts as the main document, whatever its content.
        /// </summary>
        protected override bool isMainDoc(UniFormDocument uniDoc)
        {
            if (this.isIncomingMainDoc)
            {
                this.isIncomingMainDoc = false;
                return true;
            }
            return false;
        }

        protected override void parseMainDocument()
        {
        }

        /// <summary>
        /// Nothing happens without an original document. The error code sets isMsgPositive to
        /// false; otherwise isMsgPositive keeps its prior value, which sets the history level INFO
        /// or WARN.
        /// </summary>
        protected override void updateOriginalDocState()
        {
            if (base.originalDocument != null)
            {
                if (base.document.Code.Equals("уведомлениеОбОшибке"))
                {
                    this.isMsgPositive = false;
                    base.originalDocument.extState = "ERROR";
                }
                else
                {
                    base.originalDocument.extState = "ACCEPTED";
                }
                base.originalDocument.addDocHistoryItem(this.isMsgPositive ? "INFO" : "WARN", "MAIL", "Получено ответное сообщение: " + base.document.description, base.document.Id);
                base.originalDocument.update();
            }
        }

        /// <summary>
        /// Returns false without saving when the inherited processing fails; on success it persists
        /// the document via update().
        /// </summary>
        public override bool processIncoming(UniFormatContainer container)
        {
            if (!base.processIncoming(container))
            {
                return false;
            }
            base.document.update();
            return true;
        }
    }
}
