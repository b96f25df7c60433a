/*
 * Document plugin for SOEDREP-REQUEST that always disables the CHECK action and leaves every other
 * action to the base plugin.
 */
using System;
using Courier.NET.engine;

namespace CourierPluginSoedReport
{
    [CourierDocPlugin]
    public class SoedAdminDocPlugin: DefaultDocumentPlugin
    {
        protected override void init()
        {
            docType = "SOEDREP-REQUEST";
        }

        public override bool isActionEnabled(string actionName)
        {
            
            if (actionName.Equals("CHECK"))
                return false;

            return base.isActionEnabled(actionName);
        }
    }
}
