/*
 * Request form for the ERROR report. It sets DocCode and, outside plugin loading, builds its
 * controls and fills the error-type choice.
 */
using System.Windows.Forms;
using MelveLin.GUI;
using Courier.NET.VisualComponents;
using Courier.NET.engine;

namespace CourierPluginSoedReport
{
	/// <summary>
	/// Форма отчета "Документы с ошибками"
	/// </summary>
    public partial class ReportErrorDocuments : DefaultSoedReportForm
	{

        #region Constructor and initializtion

        public ReportErrorDocuments()
        {
            DocCode = "ERROR";

            // While plugins are loading, the constructor stops after setting DocCode, so that
            // instance has no controls.
            if (MelveLin.engine.GenericPluginsManager.pluginsLoadingInProgress)
                return;
            InitializeComponent();
            InitDefaultValues();
        }

        //init default values
        private void InitDefaultValues()
        {
            errorTypeComboBox.Items.Add(new MelveLin.util.TextAndValueItem("В любом", "0"));
            errorTypeComboBox.Items.Add(new MelveLin.util.TextAndValueItem("В исходном", "1"));
            errorTypeComboBox.Items.Add(new MelveLin.util.TextAndValueItem("В связанных", "2"));
            // Index 1 preselects the second item, whose value is "1".
            errorTypeComboBox.SelectedIndex = 1;
        }
        #endregion
    }
}
