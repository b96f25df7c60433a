using Courier.NET.DB;

namespace CourierPluginSoedReport
{
    /// <summary>
    /// Класс осуществляет разбор данных отчета "Неотправленные исходящие документы"
    /// </summary>
    public class EditSoedNPReportPlugin : EditSoedReportPlugin
    {
        protected override void init()
        {
            base.init();

            // Set after base.init() so that this value overrides anything the base sets.
            code = "NP";
        }
    }
}
