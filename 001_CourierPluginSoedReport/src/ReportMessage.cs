/*
 * Request form for the MSG report, in which the user searches by either a Message-ID or a
 * container name. The two text handlers disable one field while the other holds text.
 * okButton_Click keeps the dialog open unless exactly one of the two is filled. The checkbox only
 * relabels the Message-ID caption.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MelveLin.GUI;
using Courier.NET.VisualComponents;
using Courier.NET.engine;
using Courier.NET.DB;

namespace CourierPluginSoedReport
{
    /// <summary>
	/// Форма "Протоколирование почтового сообщения"
	/// </summary>
	public partial class ReportMessage : DefaultSoedReportForm
    {
        #region Constructor and initializtion

        public ReportMessage()
        {
            DocCode = "MSG";

            if (MelveLin.engine.GenericPluginsManager.pluginsLoadingInProgress)
                return;
            InitializeComponent();
            
            // The report takes no period, so the period panel and label9 are hidden.
            panelPeriod.Visible = false; //do not need for this report
            label9.Visible = false;

            InitDefaultValues();
        }

        //init default values
        private void InitDefaultValues()
        {
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Resetting DialogResult to None stops the modal form from closing, so the user can
            // correct the fields.
            if (!checkForm())
                DialogResult = DialogResult.None;
        }

        private bool checkForm()
        {
            // Both fields empty is rejected here, and both filled is rejected below. For example,
            // msgID "abc" with contName "" passes.
            if (string.IsNullOrEmpty(msgID.Text) && string.IsNullOrEmpty(contName.Text))
            {
                GenericArmGUI.getInstance().showMessage("Не заполнены параметры запроса \"Имя контейнера\" или \"Message-ID!\"");
                return false;
            }

            if (!string.IsNullOrEmpty(msgID.Text) && !string.IsNullOrEmpty(contName.Text))
            {
                GenericArmGUI.getInstance().showMessage("\"Имя контейнера\" и \"Message-ID!\" не могут быть заполнены одновременно!");
                return false;
            }
            return true;
        }

        private void msgID_TextChanged(object sender, EventArgs e)
        {
            CourierTextBox textBox = sender as CourierTextBox;

            // Clearing the text sets Length to 0 and enables the other field again.
            if (textBox != null)
                contName.Enabled = textBox.Text.Length > 0 ? false : true;
        }

        private void contName_TextChanged(object sender, EventArgs e)
        {
            CourierTextBox textBox = sender as CourierTextBox;
            if (textBox != null)
                msgID.Enabled = textBox.Text.Length > 0 ? false : true;
        }

        private void fullCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CourierCheckBox checkBox = sender as CourierCheckBox;
            if (checkBox == null)
                return;
            // The caption gains an "X" when the box is checked, and moves 8 pixels left (35 to 27)
            // to keep its right edge in place.
            if (checkBox.Checked)
            {
                label4.Text = "XMessage-ID:";
                label4.Location = new Point(27, 38);
            }
            else
            {
                label4.Text = "Message-ID:";
                label4.Location = new Point(35, 38);
            }
        }
        #endregion
	}





}
