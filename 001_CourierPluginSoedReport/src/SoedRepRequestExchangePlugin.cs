/*
 * Configures the exchange format for report requests on top of ExchangeDocPlugin534Base and builds
 * the zip attachment name for each request document.
 */
using System;
using System.Windows.Forms;
using Courier.NET.DB;
using Courier.NET.engine;
using CourierPluginNalogPFR.standard_plugins.nalog534;

namespace CourierPluginSoedReport
{
    /// <summary>
    /// Плагин, реализующий формат обмена запроса отчетов по СОЭД
    /// </summary>
    [CourierDocPlugin]
    public class SoedRepRequestExchangePlugin : ExchangeDocPlugin534Base
    {
        protected override void init()
        {
            // base.init runs first, so the assignments below come after, and override, anything
            // base.init sets.
            base.init();

            docType = "SOEDREP-REQUEST";

            transactionType = "ЗапросОтчета";
            transactionTypeCode = "1";

            mainDocType = "запросОтчета";
            mainDocContentType = "xml";

            docTypeCodes[transactionType] = "333";
            docTypeCodes[mainDocType] = "333";

            exchangeType = "ЗапросОтчетаСОЭД";
            exchangeTypeCode = "333";
        }

        public override string generateAttachmentName(CourierDocument doc)
        {
            CourierAbonent sender = doc.getSender();
            CourierAbonent receiver = doc.getRecipient();
            // Only document codes listed in CreateSoedRepReqPlugin.ReportsList get a name, and any
            // other code throws.
            if(!CreateSoedRepReqPlugin.ReportsList.Contains(doc.Code))
                throw new Exception("Не удалось определить код типа документа " + doc.Code + ". Неизвестный тип отчета!");

            // Example: with exchangeTypeCode "333" and transactionTypeCode "1", the name is
            // FNS_<sender id>_<receiver id>_<GUID>_333_1_01.zip.
            return "FNS_" + getAbonentIdentifier(sender) + "_" + getAbonentIdentifier(receiver) + "_" + doc.GUID + "_" + exchangeTypeCode + "_" + transactionTypeCode + "_01.zip";
        }
    }
}
