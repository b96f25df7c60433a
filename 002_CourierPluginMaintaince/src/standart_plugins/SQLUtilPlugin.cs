using System;
using MelveLin;
using MelveLin.engine;
using System.Windows.Forms;

namespace CourierPluginMaintaince.standart_plugins
{
    /// <summary>
    /// Dieses Plugin bude eine Datenbankverbindung bezüglich einer Distribution auf.
    /// </summary>
    [PluginAttribute]
    public class SQLUtilPlugin : IActionPlugin
    {
        public bool execute(GenericArmEngine engine, String parameter)
        {
            // The using block disposes the form after ShowDialog returns, since a modal form is
            // only hidden, not disposed, when closed.
            using(SQLUtilForm suf = new SQLUtilForm(engine))
            {
                suf.ShowDialog();
            }
            // Success is always reported, whatever the user did in the dialog.
            return true;
        }
    }
}
