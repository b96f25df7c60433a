/*
 * Reads header data from a bank guarantee XML document during SAX parsing. The base reader passes
 * extra start elements to this class, which copies the bank INN, the guarantee and notice numbers,
 * and the signer's name into fields that start out empty.
 */
using com.rennefen.mns.formatchecker;
using org.xml.sax;

namespace com.rennefen.mns.xmlchecker
{
    public class BankGarantHeaderReader : MNSXMLHeaderReader
    {
        public string NumDogovorGarant;
        public string NumGarant;
        public string NumUved;

        public BankGarantHeaderReader(MNSFormatCache formatCache) : base(formatCache)
        {
            this.NumDogovorGarant = "";
            this.NumGarant = "";
            this.NumUved = "";
        }

        /// <summary>
        /// Each call first sets stopTag to СвБанк and then matches the element. The signer name is
        /// taken only when ФИОРукБанк sits directly under Подписант, joining the Фамилия, Имя and
        /// Отчество values with commas in that order.
        /// </summary>
        protected internal override void processExtraStartElement(string sName, Attributes attrs)
        {
            this.stopTag = "СвБанк";
            if (sName.Equals("СвБанк"))
            {
                this.senderINN = MNSXMLHeaderReader.getAttrValue(attrs, "ИННБанк");
            }
            else if (sName.Equals("УведПравОсв"))
            {
                this.NumGarant = MNSXMLHeaderReader.getAttrValue(attrs, "НомГар");
                this.NumDogovorGarant = MNSXMLHeaderReader.getAttrValue(attrs, "НомДогГар");
                this.NumUved = MNSXMLHeaderReader.getAttrValue(attrs, "НомУвед");
            }
            else if (sName.Equals("ФИОРукБанк") && this.getParent().Equals("Подписант"))
            {
                this.signerFIO = MNSXMLHeaderReader.getAttrValue(attrs, "Фамилия") + "," + MNSXMLHeaderReader.getAttrValue(attrs, "Имя") + "," + MNSXMLHeaderReader.getAttrValue(attrs, "Отчество");
            }
        }
    }
}
