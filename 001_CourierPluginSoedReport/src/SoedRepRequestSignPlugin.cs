/*
 * Sign plugin for SOEDREP-REQUEST documents. It uses the signed content XML as the main document
 * content and requires the sign-rights flag value 1.
 */
using Courier.NET.engine;
using System.Windows.Forms;

namespace CourierPluginSoedReport
{
    [CourierDocPluginAttribute()]
    public class SoedRepRequestSignPlugin : DefaultSignDocPlugin
    {

        protected override void init()
        {
            docType = "SOEDREP-REQUEST";
            signDocContentXmlAsMainDocContent = true;
        }

        protected override int getRequiredSignRights()
        {
            return 0x00000001;
        }
    }
}
