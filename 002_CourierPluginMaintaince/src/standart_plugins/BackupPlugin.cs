/*
 * A plugin action that starts a backup through the external CourierUpdater.exe, or opens the
 * backup management dialog, depending on the parameter string.
 */
using MelveLin.engine;
using System.Windows.Forms;
using MelveLin.GUI;
using System.Diagnostics;

namespace CourierPluginMaintaince.standart_plugins
{
    [Plugin]
    public class BackupPlugin: IActionPlugin
    {



        public bool execute(GenericArmEngine engine, string parameter)
        {
            // Every parameter except MANAGE asks for confirmation first, because those branches
            // close the main form; declining returns false and nothing is started.
            if (parameter != "MANAGE" && !GenericArmGUI.getInstance().showWarningDlg(@"Перед проведением резервного копирования основная программа будет закрыта. Продолжить?"))
            {
                return false;
            }


            if (parameter == "APP")
            {
                Process.Start("CourierUpdater.exe", "-backup_app");
                // The updater process is started before the first open form is closed, so the
                // backup runs while this program shuts down.
                Application.OpenForms[0].Close();
            }
            else
                if (parameter == "FILESTORE")
                {
                    Process.Start("CourierUpdater.exe", "-backup_filestore");
                    Application.OpenForms[0].Close();
                }
                else
                    if (parameter == "DB")
                    {
                        Process.Start("CourierUpdater.exe", "-backup_db courier6.sdf");
                        Application.OpenForms[0].Close();
                    }
                    else if (parameter == "MANAGE")
                    {
                        BackupManageForm form = new BackupManageForm();
                        
                        form.ShowDialog();
                    }
                    else
                    {
                        // Any other value, including null, falls through to a full backup.
                        Process.Start("CourierUpdater.exe", "-backup_full");
                        Application.OpenForms[0].Close();
                    }

            // True is returned once the updater has been launched or the management dialog has
            // closed.
            return true;
        }
    }
}
