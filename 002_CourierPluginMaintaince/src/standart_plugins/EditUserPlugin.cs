/*
 * Action that shows the user-editing dialog for the engine's current user, then reloads that user
 * by id and reselects the current folder so the window reflects the changes; it always reports
 * success.
 */
using System;
using MelveLin.engine;
using Courier.NET.engine;
using MelveLin.GUI;

namespace CourierPluginMaintaince.standart_plugins
{
    [Plugin]
    public class EditUserPlugin : IActionPlugin
    {
        public bool execute(GenericArmEngine engine, String parameter)
        {
            CourierEngine ce = engine as CourierEngine;
            using( Courier.NET.EditUserForm frm = new Courier.NET.EditUserForm())
            {
                frm.Engine = ce;
                frm.User = ce.User;
                frm.ShowDialog();
            }
            // обновить пользователя
            ce.User.getById(ce.User.Id);
            ce.getGUI().selectFolder(ce.getGUI().currentFolder.name);
            return true;
        }
    }
}
