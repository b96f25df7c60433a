// Stand-in for the sibling plug-in's nalog534 exchange format (CourierPluginNalogPFR): file names, sending to the outbox, receiving from the inbox.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Courier.NET.DB;
using Courier.NET.engine;
using MelveLin.engine;
using MelveLin.GUI;
using MelveLin.transport;
using MelveLin.util;

namespace CourierPluginNalogPFR.standard_plugins.nalog534
{
    /// <summary>Attachment name PREFIX_sender_recipient_GUID_exchangeType_transactionType_NN.ext; other names are of the old format.</summary>
    public class Filename534Parser
    {
        public string ExchangeTypeCode, TransactionTypeCode, GUID;

        public Filename534Parser(string filename)
        {
            string[] parts = Path.GetFileNameWithoutExtension(filename).Split('_');
            if (parts.Length < 7) return;
            GUID = parts[parts.Length - 4];
            ExchangeTypeCode = parts[parts.Length - 3];
            TransactionTypeCode = parts[parts.Length - 2];
        }
    }

    /// <summary>Outgoing exchange format: the document's main content packed as a zip named by generateAttachmentName.</summary>
    public class ExchangeDocPlugin534Base : DefaultDocumentPlugin
    {
        protected string transactionType, transactionTypeCode, mainDocType, mainDocContentType, exchangeType, exchangeTypeCode;
        protected Dictionary<string, string> docTypeCodes = new Dictionary<string, string>();

        public virtual string generateAttachmentName(CourierDocument doc)
        {
            return doc.GUID + ".zip";
        }

        protected string getAbonentIdentifier(CourierAbonent abn)
        {
            return string.IsNullOrEmpty(abn.subjectIdentifier) ? abn.code : abn.subjectIdentifier;
        }

        /// <summary>Writes the attachment to outbox/&lt;recipient email&gt;/ and marks the document SENT; returns its path.</summary>
        internal string send()
        {
            string name = generateAttachmentName(document);
            byte[] content = document.getDocContent();
            if (content == null) throw new Exception("Документ " + document.Id + " пуст");
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "outbox", document.getRecipient().email);
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, name);
            File.WriteAllBytes(file, UniFormatContainer.pack(new List<UniFormDocument> { new UniFormDocument { FileName = document.filename, DocContent = content } }));
            document.state = "SENT";
            document.transferDate = DateTime.Now;
            document.update();
            document.addDocHistoryItem("INFO", "MAIL", "Отправлен файл " + name + " на " + document.getRecipient().email);
            return file;
        }
    }

    /// <summary>
    /// Incoming exchange format. processIncoming finds the original document (same GUID, outgoing) when it is needed,
    /// checks the package, takes each main document into the document and then updates the original.
    /// </summary>
    public class ExchangeIncomingDocPlugin534 : ExchangeDocPlugin534Base
    {
        protected bool isConfirmationNeeded;
        protected bool isMsgPositive = true;
        protected CourierDocument originalDocument;

        protected virtual bool isOrigDocNeeded(UniFormatContainer container) { return false; }

        protected virtual void checkPackageDescription(UniFormatContainer container)
        {
            if (container.Documents.Count == 0) throw new Exception("Пакет " + container.FileName + " пуст");
        }

        protected virtual void checkPackageDescriptionXml() { }

        protected virtual bool isMainDoc(UniFormDocument uniDoc)
        {
            return uniDoc.FileName.EndsWith("." + mainDocContentType, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The main document becomes the document's content; its XML gets the header skeleton.</summary>
        protected virtual void processMainDoc(UniFormDocument uniDoc)
        {
            document.setDocContent(uniDoc.DocContent);
            document.updateDocContentXML(document.generateXmlHeaders());
        }

        protected virtual void parseMainDocument() { }

        protected virtual void updateOriginalDocState() { }

        public virtual bool processIncoming(UniFormatContainer container)
        {
            if (isOrigDocNeeded(container))
                originalDocument = AGenericDBRecord.get<CourierDocument>("DOC_GUID=@param1 AND DOC_IS_INCOMING=0", document.GUID);
            checkPackageDescription(container);
            checkPackageDescriptionXml();
            foreach (UniFormDocument d in container.Documents)
                if (isMainDoc(d)) processMainDoc(d);
            parseMainDocument();
            updateOriginalDocState();
            return true;
        }
    }

    /// <summary>
    /// Mail exchange: every file in inbox/&lt;sender email&gt;/ becomes an incoming document handed to the incoming
    /// plug-in of its type and code; each file is removed once tried, and a failure is reported.
    /// </summary>
    public class Nalog534MailExchangeAction : IActionPlugin
    {
        protected CourierEngine engine;
        protected bool oldFormat;

        /// <summary>Old-format names carry no document type: no document.</summary>
        protected virtual CourierDocument initIncomingDocument(CourierAbonent sender, string filename) { return null; }

        public bool execute(GenericArmEngine engine, string parameter)
        {
            this.engine = (CourierEngine)engine;
            string inbox = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "inbox");
            bool ok = true;
            if (Directory.Exists(inbox))
                foreach (string dir in Directory.GetDirectories(inbox))
                    foreach (string file in Directory.GetFiles(dir))
                        try
                        {
                            receive(Path.GetFileName(dir), file);
                        }
                        catch (Exception e)
                        {
                            ok = false;
                            ComitaLogger.error("Ошибка приема " + file + ": " + e.Message);
                            GenericArmGUI.getInstance().showErrorMessage("Не удалось принять " + Path.GetFileName(file) + ": " + e.Message, "Ошибка приема");
                        }
                        finally
                        {
                            File.Delete(file);
                        }
            return ok;
        }

        private void receive(string senderEmail, string file)
        {
            CourierAbonent sender = AGenericDBRecord.get<CourierAbonent>("ABN_EMAIL=@param1", senderEmail);
            if (sender == null) throw new Exception("Отправитель " + senderEmail + " не найден среди абонентов");
            string name = Path.GetFileName(file);
            Filename534Parser parser = new Filename534Parser(name);
            oldFormat = parser.GUID == null;
            CourierDocument doc = initIncomingDocument(sender, name);
            if (doc == null) throw new Exception("Не удалось определить тип документа " + name);
            if (!oldFormat) doc.GUID = parser.GUID;
            doc.insert();
            doc.addDocHistoryItem("INFO", "MAIL", "Получен файл " + name + " от " + senderEmail);
            ExchangeIncomingDocPlugin534 p = engine.PluginsManager.getDocPlugin<ExchangeIncomingDocPlugin534>(doc.docType, doc.Code, doc);
            if (p == null) throw new Exception("Не найден плагин обработки входящего документа " + doc.docType + " " + doc.Code);
            if (!p.processIncoming(new UniFormatContainer(name, File.ReadAllBytes(file))))
                throw new Exception("Пакет " + name + " не обработан");
        }
    }
}
