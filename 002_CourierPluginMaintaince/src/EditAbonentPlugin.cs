/*
 * Plugin action that opens an editor for a subscriber record. With no parameter it edits the local
 * organization; otherwise it loads the record whose ABN_ID equals the parameter and hands it to
 * the edit form chosen by the plugins manager.
 */
using System;
using MelveLin.engine;
using Courier.NET.engine;
using MelveLin.GUI;
using Courier.NET.DB;
using Courier.NET.VisualComponents;

namespace CourierPluginMaintaince
{
    [Plugin]
    public class EditAbonentPlugin: IActionPlugin
    {
        public bool execute(GenericArmEngine engine, String parameter)
        {
            return execute(engine as CourierEngine, parameter);
        }
        
        public bool execute(CourierEngine engine, String parameter)
        {
            CourierAbonent abn = null;
            if (String.IsNullOrEmpty(parameter))
            {
                // редактировать локального абонента
                engine.editLocalOrganization();
                return true;
            }
            // The parameter is bound as @param1 rather than concatenated; a null result means no
            // record matched, and the method returns false.
            abn = CourierAbonent.get<CourierAbonent>("ABN_ID=@param1", new object[] { parameter });
            if (abn != null)
            {
                ICourierAbnBaseForm frmAbonentEdit = CourierEngine.Instance.PluginsManager.getAbonentEditFormPlugin(abn);
                frmAbonentEdit.init(CourierEngine.Instance);
                return frmAbonentEdit.edit(abn);
            }
            return false;
        }
    }
}
