/*
 * Builds the filter form for the abonent report with document code "ABN": the constructor lays out
 * the controls, hides the inherited period panel and fills three drop-down lists, each starting at
 * its first "all" item. Changing the abonent type shows the npType list and its label only when
 * the chosen item's value is "Налогоплательщик". Each input carries an XmlTagName (abnType,
 * npType, status, abnCode, abnName, abnEmail, abnGUID, sosEmail) set in InitializeComponent.
 */
using System;
using System.Windows.Forms;
using Courier.NET.VisualComponents;
using Courier.NET.DB;
using MelveLin.util;
using MelveLin.engine;
using System.Drawing;

namespace CourierPluginSoedReport
{
    /// <summary>
    /// Отчет по абонентам
    /// </summary>
    public class ReportAbonents : DefaultSoedReportForm
    {
        private CourierValueComboBox abnTypeComboBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private CourierTextBox nameTextBox;
        private System.Windows.Forms.Label label7;
        private CourierTextBox emailTextBox;
        private System.Windows.Forms.Label label6;
        private CourierTextBox abnCodeTextBox;
        private CourierValueComboBox stateValueComboBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label taxpayerTypeLabel;
        private CourierValueComboBox taxpayerTypeValueComboBox;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label10;
        private CourierTextBox GUIDTextBox;
        private CourierTextBox courierTextBox1;
        private System.Windows.Forms.Label label11;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// "Пустой" конструктор для плагиновой машины
        /// </summary>
        public ReportAbonents()
        {
            // DocCode is set before the loading check, so an instance created while plugins are
            // being loaded still has its code but no controls.
            DocCode = "ABN";
            if (GenericPluginsManager.pluginsLoadingInProgress) return;

            // InitializeComponent must run first, because panelPeriod.Hide and InitDefaultValues
            // touch controls it creates.
            InitializeComponent();
            panelPeriod.Hide();
            InitDefaultValues();
        }

        private void InitDefaultValues()
        {
            taxpayerTypeValueComboBox.Visible = false;
            taxpayerTypeLabel.Visible = false;

            //Тип абонента
            abnTypeComboBox.Items.Add(new TextAndValueItem("Все", "all"));
            // In some items the display text and the value differ (text "САОЭД" has value "НО"),
            // and the change handler tests the value, not the text.
            abnTypeComboBox.Items.Add(new TextAndValueItem("НП", "Налогоплательщик"));
            abnTypeComboBox.Items.Add(new TextAndValueItem("СОС", "СОС"));
            abnTypeComboBox.Items.Add(new TextAndValueItem("СОЭД", "СОЭД"));
            abnTypeComboBox.Items.Add(new TextAndValueItem("САОЭД", "НО"));
            abnTypeComboBox.Items.Add(new TextAndValueItem("ЦСДИ", "САОДИ"));
            abnTypeComboBox.Items.Add(new TextAndValueItem("ИРУЦ", "ИРУЦ"));
            // Setting the index raises abnTypeComboBox_SelectedIndexChanged, which
            // InitializeComponent has already attached, and the value "all" keeps the npType
            // fields hidden.
            abnTypeComboBox.SelectedIndex = 0;

            //Тип НП
            taxpayerTypeValueComboBox.Items.Add(new TextAndValueItem("Все", "all"));
            taxpayerTypeValueComboBox.Items.Add(new TextAndValueItem("ЮЛ", "ul"));
            taxpayerTypeValueComboBox.Items.Add(new TextAndValueItem("ФЛ", "fl"));
            taxpayerTypeValueComboBox.SelectedIndex = 0;

            //Статус
            stateValueComboBox.Items.Add(new TextAndValueItem("Все", "all"));
            stateValueComboBox.Items.Add(new TextAndValueItem("Активен", "aktive"));
            stateValueComboBox.Items.Add(new TextAndValueItem("Удален", "delete"));
            stateValueComboBox.Items.Add(new TextAndValueItem("Блокирован", "suspend"));
            stateValueComboBox.Items.Add(new TextAndValueItem("Не обслуживается", "endPeriod"));
            stateValueComboBox.Items.Add(new TextAndValueItem("Отсут. сертификаты", "noCerts"));
            stateValueComboBox.Items.Add(new TextAndValueItem("Осталось менее недели", "7day"));
            stateValueComboBox.SelectedIndex = 0;
        }

        private void abnTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Example: picking the second item gives the value "Налогоплательщик", so both
            // controls become visible, and any other item hides them again.
            bool visible = (abnTypeComboBox.SelectedItem as TextAndValueItem).value == "Налогоплательщик";
            taxpayerTypeValueComboBox.Visible = visible;
            taxpayerTypeLabel.Visible = visible;
        }
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #region Код, автоматически созданный конструктором форм Windows
        /// <summary>
        /// mianPanel, rcptBox, label9, panelPeriod and panel1 come from DefaultSoedReportForm and
        /// are only resized or moved here, while every filter control sits in panel2, docked to the
        /// bottom of mianPanel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportAbonents));
            this.abnTypeComboBox = new Courier.NET.VisualComponents.CourierValueComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.abnCodeTextBox = new Courier.NET.VisualComponents.CourierTextBox();
            this.emailTextBox = new Courier.NET.VisualComponents.CourierTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.nameTextBox = new Courier.NET.VisualComponents.CourierTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.stateValueComboBox = new Courier.NET.VisualComponents.CourierValueComboBox();
            this.taxpayerTypeLabel = new System.Windows.Forms.Label();
            this.taxpayerTypeValueComboBox = new Courier.NET.VisualComponents.CourierValueComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.courierTextBox1 = new Courier.NET.VisualComponents.CourierTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.GUIDTextBox = new Courier.NET.VisualComponents.CourierTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.mianPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // mianPanel
            // 
            this.mianPanel.Controls.Add(this.panel2);
            this.mianPanel.Location = new System.Drawing.Point(0, 49);
            this.mianPanel.Size = new System.Drawing.Size(538, 238);
            this.mianPanel.Controls.SetChildIndex(this.label9, 0);
            this.mianPanel.Controls.SetChildIndex(this.panelPeriod, 0);
            this.mianPanel.Controls.SetChildIndex(this.rcptBox, 0);
            this.mianPanel.Controls.SetChildIndex(this.panel2, 0);
            // 
            // rcptBox
            // 
            this.rcptBox.Size = new System.Drawing.Size(451, 21);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(0, 225);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Location = new System.Drawing.Point(0, 287);
            this.panel1.Size = new System.Drawing.Size(538, 47);
            // 
            // abnTypeComboBox
            // 
            this.abnTypeComboBox.BackColor = System.Drawing.Color.AntiqueWhite;
            this.abnTypeComboBox.CheckPattern = null;
            this.abnTypeComboBox.Description = null;
            this.abnTypeComboBox.DontCheckEmpty = false;
            this.abnTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.abnTypeComboBox.FormattingEnabled = true;
            this.abnTypeComboBox.IsDocHeader = false;
            this.abnTypeComboBox.ItemTextFormat = null;
            this.abnTypeComboBox.Location = new System.Drawing.Point(60, 5);
            this.abnTypeComboBox.Name = "abnTypeComboBox";
            this.abnTypeComboBox.Reference = null;
            this.abnTypeComboBox.Required = false;
            this.abnTypeComboBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.abnTypeComboBox.Size = new System.Drawing.Size(148, 21);
            this.abnTypeComboBox.TabIndex = 31;
            this.abnTypeComboBox.ToolTipText = null;
            this.abnTypeComboBox.XmlTagName = "abnType";
            this.abnTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.abnTypeComboBox_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.Location = new System.Drawing.Point(20, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 30;
            this.label4.Text = "Тип:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.Location = new System.Drawing.Point(245, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(33, 13);
            this.label5.TabIndex = 32;
            this.label5.Text = "Код:";
            // 
            // abnCodeTextBox
            // 
            this.abnCodeTextBox.BackColor = System.Drawing.Color.AntiqueWhite;
            this.abnCodeTextBox.CheckPattern = null;
            this.abnCodeTextBox.DefaultProperty = null;
            this.abnCodeTextBox.Description = null;
            this.abnCodeTextBox.DontCheckEmpty = false;
            this.abnCodeTextBox.IsDocHeader = false;
            this.abnCodeTextBox.Location = new System.Drawing.Point(280, 35);
            this.abnCodeTextBox.Name = "abnCodeTextBox";
            this.abnCodeTextBox.Required = false;
            this.abnCodeTextBox.Size = new System.Drawing.Size(145, 20);
            this.abnCodeTextBox.TabIndex = 38;
            this.abnCodeTextBox.ToolTipText = null;
            this.abnCodeTextBox.TrimTextValue = false;
            this.abnCodeTextBox.XmlTagName = "abnCode";
            // 
            // emailTextBox
            // 
            this.emailTextBox.BackColor = System.Drawing.Color.AntiqueWhite;
            this.emailTextBox.CheckPattern = null;
            this.emailTextBox.DefaultProperty = null;
            this.emailTextBox.Description = null;
            this.emailTextBox.DontCheckEmpty = false;
            this.emailTextBox.IsDocHeader = false;
            this.emailTextBox.Location = new System.Drawing.Point(280, 65);
            this.emailTextBox.Name = "emailTextBox";
            this.emailTextBox.Required = false;
            this.emailTextBox.Size = new System.Drawing.Size(145, 20);
            this.emailTextBox.TabIndex = 40;
            this.emailTextBox.ToolTipText = null;
            this.emailTextBox.TrimTextValue = false;
            this.emailTextBox.XmlTagName = "abnEmail";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.Location = new System.Drawing.Point(238, 68);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 13);
            this.label6.TabIndex = 39;
            this.label6.Text = "Email:";
            // 
            // nameTextBox
            // 
            this.nameTextBox.BackColor = System.Drawing.Color.AntiqueWhite;
            this.nameTextBox.CheckPattern = null;
            this.nameTextBox.DefaultProperty = null;
            this.nameTextBox.Description = null;
            this.nameTextBox.DontCheckEmpty = false;
            this.nameTextBox.IsDocHeader = false;
            this.nameTextBox.Location = new System.Drawing.Point(60, 35);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Required = false;
            this.nameTextBox.Size = new System.Drawing.Size(148, 20);
            this.nameTextBox.TabIndex = 42;
            this.nameTextBox.ToolTipText = null;
            this.nameTextBox.TrimTextValue = false;
            this.nameTextBox.XmlTagName = "abnName";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label7.Location = new System.Drawing.Point(18, 38);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(36, 13);
            this.label7.TabIndex = 41;
            this.label7.Text = "Имя:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label8.Location = new System.Drawing.Point(5, 68);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(51, 13);
            this.label8.TabIndex = 30;
            this.label8.Text = "Статус:";
            // 
            // stateValueComboBox
            // 
            this.stateValueComboBox.BackColor = System.Drawing.Color.AntiqueWhite;
            this.stateValueComboBox.CheckPattern = null;
            this.stateValueComboBox.Description = null;
            this.stateValueComboBox.DontCheckEmpty = false;
            this.stateValueComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.stateValueComboBox.FormattingEnabled = true;
            this.stateValueComboBox.IsDocHeader = false;
            this.stateValueComboBox.ItemTextFormat = null;
            this.stateValueComboBox.Location = new System.Drawing.Point(60, 65);
            this.stateValueComboBox.Name = "stateValueComboBox";
            this.stateValueComboBox.Reference = null;
            this.stateValueComboBox.Required = false;
            this.stateValueComboBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.stateValueComboBox.Size = new System.Drawing.Size(148, 21);
            this.stateValueComboBox.TabIndex = 31;
            this.stateValueComboBox.ToolTipText = null;
            this.stateValueComboBox.XmlTagName = "status";
            // 
            // taxpayerTypeLabel
            // 
            this.taxpayerTypeLabel.AutoSize = true;
            this.taxpayerTypeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.taxpayerTypeLabel.Location = new System.Drawing.Point(225, 8);
            this.taxpayerTypeLabel.Name = "taxpayerTypeLabel";
            this.taxpayerTypeLabel.Size = new System.Drawing.Size(55, 13);
            this.taxpayerTypeLabel.TabIndex = 32;
            this.taxpayerTypeLabel.Text = "Тип НП:";
            // 
            // taxpayerTypeValueComboBox
            // 
            this.taxpayerTypeValueComboBox.BackColor = System.Drawing.Color.AntiqueWhite;
            this.taxpayerTypeValueComboBox.CheckPattern = null;
            this.taxpayerTypeValueComboBox.Description = null;
            this.taxpayerTypeValueComboBox.DontCheckEmpty = false;
            this.taxpayerTypeValueComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.taxpayerTypeValueComboBox.FormattingEnabled = true;
            this.taxpayerTypeValueComboBox.IsDocHeader = false;
            this.taxpayerTypeValueComboBox.ItemTextFormat = null;
            this.taxpayerTypeValueComboBox.Location = new System.Drawing.Point(280, 5);
            this.taxpayerTypeValueComboBox.Name = "taxpayerTypeValueComboBox";
            this.taxpayerTypeValueComboBox.Reference = null;
            this.taxpayerTypeValueComboBox.Required = false;
            this.taxpayerTypeValueComboBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.taxpayerTypeValueComboBox.Size = new System.Drawing.Size(145, 21);
            this.taxpayerTypeValueComboBox.TabIndex = 31;
            this.taxpayerTypeValueComboBox.ToolTipText = null;
            this.taxpayerTypeValueComboBox.XmlTagName = "npType";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.courierTextBox1);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.GUIDTextBox);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.abnCodeTextBox);
            this.panel2.Controls.Add(this.nameTextBox);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.abnTypeComboBox);
            this.panel2.Controls.Add(this.emailTextBox);
            this.panel2.Controls.Add(this.taxpayerTypeValueComboBox);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.taxpayerTypeLabel);
            this.panel2.Controls.Add(this.stateValueComboBox);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 73);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(538, 152);
            this.panel2.TabIndex = 43;
            // 
            // courierTextBox1
            // 
            this.courierTextBox1.BackColor = System.Drawing.Color.AntiqueWhite;
            this.courierTextBox1.CheckPattern = null;
            this.courierTextBox1.DefaultProperty = null;
            this.courierTextBox1.Description = null;
            this.courierTextBox1.DontCheckEmpty = false;
            this.courierTextBox1.IsDocHeader = false;
            this.courierTextBox1.Location = new System.Drawing.Point(115, 125);
            this.courierTextBox1.Name = "courierTextBox1";
            this.courierTextBox1.Required = false;
            this.courierTextBox1.Size = new System.Drawing.Size(190, 20);
            this.courierTextBox1.TabIndex = 46;
            this.courierTextBox1.ToolTipText = null;
            this.courierTextBox1.TrimTextValue = false;
            this.courierTextBox1.XmlTagName = "sosEmail";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label11.Location = new System.Drawing.Point(38, 128);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(70, 13);
            this.label11.TabIndex = 45;
            this.label11.Text = "СОС Email:";
            // 
            // GUIDTextBox
            // 
            this.GUIDTextBox.BackColor = System.Drawing.Color.AntiqueWhite;
            this.GUIDTextBox.CheckPattern = null;
            this.GUIDTextBox.DefaultProperty = null;
            this.GUIDTextBox.Description = null;
            this.GUIDTextBox.DontCheckEmpty = false;
            this.GUIDTextBox.IsDocHeader = false;
            this.GUIDTextBox.Location = new System.Drawing.Point(115, 95);
            this.GUIDTextBox.Name = "GUIDTextBox";
            this.GUIDTextBox.Required = false;
            this.GUIDTextBox.Size = new System.Drawing.Size(310, 20);
            this.GUIDTextBox.TabIndex = 44;
            this.GUIDTextBox.ToolTipText = null;
            this.GUIDTextBox.TrimTextValue = false;
            this.GUIDTextBox.XmlTagName = "abnGUID";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label10.Location = new System.Drawing.Point(5, 98);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(104, 13);
            this.label10.TabIndex = 43;
            this.label10.Text = "Идентификатор:";
            // 
            // ReportAbonents
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(538, 334);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ReportAbonents";
            this.Text = "Отчет по абонентам СОЭД";
            this.mianPanel.ResumeLayout(false);
            this.mianPanel.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
