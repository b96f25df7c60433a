using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using MelveLin.GUI;
using MelveLin.engine;

namespace CourierPluginMaintaince
{
    /// <summary>
    /// SQL-консоль к базе данных программы
    /// </summary>
    public partial class SQLUtilForm : Form
    {
        private GenericArmEngine engine;

        public SQLUtilForm(GenericArmEngine engine)
        {
            InitializeComponent();
            this.engine = engine;
            executeBtn.Image = GenericArmGUI.OKBtnImg;
            closeBtn.Image = GenericArmGUI.CancelBtnImg;
            panel1.BackgroundImage = GenericArmGUI.ToolbarGradientImage;
            if (Application.OpenForms.Count > 0) Icon = Application.OpenForms[0].Icon;
        }

        /// <summary>
        /// Выполнение запроса: выборка показывается в таблице, для остальных запросов - число измененных строк
        /// </summary>
        private void executeBtn_Click(object sender, EventArgs e)
        {
            resultDG.DataSource = null;
            resultLbl.ForeColor = SystemColors.ControlText;
            try
            {
                using (DbCommand cmd = engine.getDBConnection().CreateCommand())
                {
                    cmd.CommandText = sqlTextBox.Text;
                    using (DbDataReader r = cmd.ExecuteReader())
                    {
                        if (r.FieldCount > 0)
                        {
                            DataTable table = new DataTable();
                            table.Load(r);
                            resultDG.DataSource = table;
                            resultLbl.Text = "Строк: " + table.Rows.Count;
                        }
                        else
                            resultLbl.Text = "Изменено строк: " + r.RecordsAffected;
                    }
                }
            }
            catch (Exception ex)
            {
                resultLbl.ForeColor = Color.Red;
                resultLbl.Text = ex.Message;
            }
        }
    }
}
