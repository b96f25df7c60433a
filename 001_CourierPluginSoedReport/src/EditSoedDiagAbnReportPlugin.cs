/*
 * Sets up the shared report editor for DIAGABN reports by assigning code after base
 * initialisation.
 */
using Courier.NET.DB;

namespace CourierPluginSoedReport
{
    /// <summary>
    /// Редактировавние отчетов DIAGABN
    /// </summary>
    public class EditSoedDiagAbnReportPlugin : EditSoedReportPlugin
    {
        protected override void init()
        {
            base.init();

            code = "DIAGABN";            
        }
    }
}
