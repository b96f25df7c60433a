using Courier.NET.DB;

namespace CourierPluginSoedReport
{
    /// <summary>
    /// Класс осуществляет разбор данных отчета "Все абонентов"
    /// </summary>
    public class EditSoedAbonentReportPlugin : EditSoedReportPlugin
    {
        protected override void init()
        {
            base.init();

            // Set after base.init() so that this value overrides anything the base sets.
            code = "ABN";
        }
    }
}
