using Courier.NET.DB;
using System.Xml;
using MelveLin.util;
using MelveLin.GUI;
using System.Xml.Xsl;

namespace CourierPluginSoedReport
{
    /// <summary>
    /// Редактироваине отчета об ошибках документов
    /// </summary>
    public class EditSoedErrorReportPlugin : EditSoedReportPlugin
    {
        #region Constructor and initializtion

        protected override void init()
        {
            base.init();

            code = "ERROR";
        }
        #endregion

        /// <summary>
        /// Если имя входящего сообщения отсутствует, то необходимо указать в нем соответствующий атрибут.
        /// </summary>
        /// <param name="xml">Xml отчета</param>
        /// <returns>Xml отчета с измененными данными, при необходимости</returns>
        protected override XmlDocument ParseXML(XmlDocument xml)
        {
            // Each MailQueryParse element must have a MAIL_FILENAME attribute, otherwise the
            // indexer returns null and this throws.
            foreach (XmlNode node in xml.SelectNodes("/Сообщение/Отчет/MailQueryParse"))
            { 
                if (string.IsNullOrEmpty(node.Attributes["MAIL_FILENAME"].Value))
                {
                    // An empty name is replaced with a readable placeholder before the report is
                    // shown.
                    node.Attributes["MAIL_FILENAME"].Value = "Отсутствует";
                }
            }
            return xml;
        }
    }
}
