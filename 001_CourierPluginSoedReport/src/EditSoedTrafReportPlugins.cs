/*
 * A column plugin shows a document's extended state as Russian display text, and a report plugin
 * handles the TRAF code. The column plugin adds three entries to the inherited shared states table
 * once, guarded by a static flag, and looks each value up there. The report plugin sets
 * PreserveWhitespace on the base view and preview documents before passing them to SetTransfer.
 */
using System;
using Courier.NET.engine;
using MelveLin.engine;
using System.Windows.Forms;
using Courier.NET;
using CourierPluginNalogPFR;
using System.Xml;
using Courier.NET.VisualComponents;
namespace CourierPluginSoedReport
{
    [ColumnPluginAttribute()]
    public class VerboseExtDocStatePlugin : VerboseDocStatePlugin
    {
        /// <summary>
        /// The flag is static, so one flag covers every instance. It keeps the three keys from
        /// being added to the shared table a second time.
        /// </summary>
        protected static bool initializedExt = false;

        public override void init()
        {
            // The inherited flag lets the base table be filled only when it is still empty, before
            // the extended entries are added.
            if (!initialized) base.init();
            if (initializedExt) return;
            initExtStates();
        }
        public static void initExtStates()
        {
            if (initializedExt) return;
            // The flag is set before the Add calls, so a failing Add is not retried on a later
            // call.
            initializedExt = true;
            states.Add("ACCEPTED", "Получен ответ");
            states.Add("ERROR", "Критическая ошибка");
            states.Add("UNREAD", "Не прочитан");
        }

        public static string verboseExtState(string val)
        {
            if (!initializedExt) initExtStates();
            initializedExt = true;
            try
            {
                // Any exception from the lookup, such as a missing key, returns the input
                // unchanged. For example, "ACCEPTED" becomes "Получен ответ", while an unlisted
                // "NEW" is shown as "NEW".
                return states[val];
            }
            catch (Exception) {
                return val;
            }


        }

        public override string formatLine(object val, IGenericArmDocument doc)
        {
            // The column value passed in is ignored, and the text always comes from the document's
            // extState.
            return verboseExtState(doc.extState);

        }



    }
    public class EditSoedTrafReportPlugin : EditSoedReportPlugin
    {

        protected override void init()
        {
            base.init();
            code = "TRAF";
            

        }

        public override XmlDocument getViewContent()
        {
            XmlDocument result = base.getViewContent();
            // The flag is set on a document that is already built, so it only affects later
            // loading or saving of that document.
            result.PreserveWhitespace = true;
            SetTransfer(ref result);
            return result;

        }


        protected override XmlDocument getPreviewDocXMLContent()
        {
            XmlDocument result = base.getPreviewDocXMLContent();
            result.PreserveWhitespace = true;
            SetTransfer(ref result);
            return result;
        }


        void SetTransfer(ref XmlDocument xml)
        {
        }

    }

    

    
}
