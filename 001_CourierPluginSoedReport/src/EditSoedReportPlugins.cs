/*
 * Three plugin classes each run the base initialization and then set their own code string: ONEWIN
 * and MSG for report plugins, TRAF for a request plugin. The TRAF request plugin passes the base
 * view XML and the base preview XML through SetTransfer before returning them.
 */
using Courier.NET.engine;
using MelveLin.engine;
using System.Windows.Forms;
using Courier.NET;
using CourierPluginNalogPFR;
using System.Xml;

namespace CourierPluginSoedReport
{
    public class EditSoedOneWinReportPlugin: EditSoedReportPlugin
    {

        protected override void init()
        {
            base.init();
            // The code is set after base.init(), so it replaces any code the base assigned.
            code = "ONEWIN";

        }
    }

    public class EditSoedMsgReportPlugin : EditSoedReportPlugin
    {

        protected override void init()
        {
            base.init();
            code = "MSG";

        }
    }

    public class EditSoedTrafRequestPlugin : EditSoedRequestPlugin
    {

        protected override void init()
        {
            base.init();
            code = "TRAF";
           
        }

        public override XmlDocument getViewContent()
        {
            // The base builds the document first, and SetTransfer then gets it by reference.
            XmlDocument result =  base.getViewContent();
            SetTransfer(ref result);
            return result;

        }


        protected override XmlDocument getPreviewDocXMLContent()
        {
            XmlDocument result = base.getPreviewDocXMLContent();
            SetTransfer(ref result);
            return result;
        }


        void SetTransfer(ref XmlDocument xml)
        {
        }


    }
}
