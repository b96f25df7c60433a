/*
 * Sets up the shared report editor for NO reports after base initialisation.
 */
using Courier.NET.DB;

namespace CourierPluginSoedReport
{
    public class EditSoedNOReportPlugin:EditSoedReportPlugin
    {
        protected override void init()
        {
            base.init();

            code = "NO";                    
        }
    }
}
