/*
 * Mail exchange action that registers incoming files as SOEDREPORT documents. Old-format names go
 * to the base behaviour. New-format names are parsed to form the document code.
 */
using System;
using MelveLin.engine;
using CourierPluginNalogPFR.standard_plugins.nalog534;
using MelveLin.transport;
using Courier.NET.DB;

namespace CourierPluginSoedReport
{
    [Plugin]
    public class SoedAdminMailAction : Nalog534MailExchangeAction
    {
        protected override CourierDocument initIncomingDocument(CourierAbonent sender, String filename)
        {
            if (oldFormat)
                return base.initIncomingDocument(sender, filename);
            Filename534Parser parser = new Filename534Parser(filename);
            CourierDocument doc = new CourierDocument(engine.getDBConnection(), engine);
            // The code is ExchangeTypeCode, an underscore, then TransactionTypeCode. The sender
            // becomes the document's sender and the local organisation its receiver.
            doc.init("SOEDREPORT", parser.ExchangeTypeCode + "_" + parser.TransactionTypeCode, "", filename, "", sender.Id, engine.LocalOrganization.Id, CourierDocument.STATE_RECEIVED);
            doc.isIncoming = true;
            // The transfer date is set equal to the creation date.
            doc.transferDate = doc.createDate;
            return doc;
        }
    }
}
