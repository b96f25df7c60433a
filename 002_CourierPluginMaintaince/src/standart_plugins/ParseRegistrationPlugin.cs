using System;
using System.Windows.Forms;
using Courier.NET.GUI;
using MelveLin.engine;
using Courier.NET.engine;
using CourierPluginMaintaince;

namespace CourierPluginMaintaince.standart_plugins
{
	/// <summary>
	/// Plugin, который открывает формы импорта абонентов из файлов регистров и старого АРМ НП
	/// </summary>
	[Plugin]
	public class ParseRegistrationPlugin : IActionPlugin
	{
		#region IPlugin Members
        /// <summary>
        /// Выполнение действия плагина. Описание параметров plugins.dev
        /// </summary>
        /// <param name="engine">Экземпляр GenericArmEngine</param>
        /// <param name="parameter">Параметры функции плагина</param>
        /// <returns>true - если действия для плагина успешно выполнены, false - не выполнены</returns>
        public bool execute(GenericArmEngine engine, string parameter)
        {

            // Forwards to the CourierEngine overload. If the engine is not a CourierEngine, null
            // is passed on; the overload shown never reads the engine.
            return execute(engine as CourierEngine, parameter);
        }
       
        public bool execute(CourierEngine engine, string parameter)
        {
            
            if (parameter == null) parameter = "";
            // Splits on single spaces only, so "lanlenor  path" yields an empty second token. A path
            // that contains spaces is cut at the first space.
            string[] parameters = parameter.Split(" ".ToCharArray());
            string actionParam =
                parameters.Length > 0 ? parameters[0] : "";
            string actionParamValue =
                parameters.Length > 1 ? parameters[1] : "";
            // Unknown or empty actions open no form. They still return true, as every branch does.
            if (actionParam.Equals("lanlenor"))
            {
                AbonentDetails frm = new AbonentDetails();
                frm.ImportMode = ImportOldAccounts.LANLENOR_MODE;
                // Only the "lanlenor" mode takes a path from the parameter. The other two modes get
                // their file or folder inside their own forms.
                frm.PathString = actionParamValue;
                frm.ShowDialog();
            }
            else if (actionParam.Equals("armnp"))
            {

                ImportOldAccounts frm = new ImportOldAccounts();
                frm.importMode = ImportOldAccounts.ARMNP_MODE;
                frm.ShowDialog();
            }
            else if (actionParam.Equals("pfrreg"))
            {

                AbonentPFR frm = new AbonentPFR();
                frm.ImportMode = ImportOldAccounts.PFRREG_MODE;
                frm.ShowDialog();
            }
            

            return true;
        }
        #endregion
    }
}
