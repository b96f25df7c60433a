/*
 * Builds the database diagnostics form with document code "DIAGDB": it hides the inherited period
 * panel and adds a read-only field tagged "Top", preset to "1000", next to a green explanatory
 * label.
 */
using System.Windows.Forms;
using Courier.NET.VisualComponents;
using System.Xml;
using Courier.NET.DB;
using MelveLin.util;
using MelveLin.engine;
using System.Drawing;

namespace CourierPluginSoedReport
{
    /// <summary>
    /// Диагностика БД
    /// </summary>
    public class ReportDiagDB : DefaultSoedReportForm
    {
        private System.Windows.Forms.Label label4;
        private CourierTextBox GUIDTextBox;
        private System.Windows.Forms.Label label5;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// "Пустой" конструктор для плагиновой машины
        /// </summary>
        public ReportDiagDB()
        {
            DocCode = "DIAGDB";
            if (GenericPluginsManager.pluginsLoadingInProgress) return;

            InitializeComponent();
            panelPeriod.Hide();
        }

        public override bool edit(XmlNode node)
        {
            return base.edit(node);
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// GUIDTextBox is ReadOnly with Text "1000", so the user cannot change the record count
        /// under tag "Top", and panelPeriod and label9 are hidden here as well as in the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.GUIDTextBox = new Courier.NET.VisualComponents.CourierTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.mianPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mianPanel
            // 
            this.mianPanel.Controls.Add(this.label5);
            this.mianPanel.Controls.Add(this.label4);
            this.mianPanel.Controls.Add(this.GUIDTextBox);
            this.mianPanel.Location = new System.Drawing.Point(0, 60);
            this.mianPanel.Size = new System.Drawing.Size(582, 135);
            this.mianPanel.Controls.SetChildIndex(this.rcptBox, 0);
            this.mianPanel.Controls.SetChildIndex(this.label9, 0);
            this.mianPanel.Controls.SetChildIndex(this.panelPeriod, 0);
            this.mianPanel.Controls.SetChildIndex(this.GUIDTextBox, 0);
            this.mianPanel.Controls.SetChildIndex(this.label4, 0);
            this.mianPanel.Controls.SetChildIndex(this.label5, 0);
            // 
            // panelPeriod
            // 
            this.panelPeriod.Location = new System.Drawing.Point(280, 117);
            this.panelPeriod.Visible = false;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(0, 122);
            this.label9.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 195);
            // 
            // GUIDTextBox
            // 
            this.GUIDTextBox.BackColor = System.Drawing.Color.AntiqueWhite;
            this.GUIDTextBox.CheckPattern = null;
            this.GUIDTextBox.DefaultProperty = null;
            this.GUIDTextBox.Description = null;
            this.GUIDTextBox.DontCheckEmpty = false;
            this.GUIDTextBox.ExternalXMLField = null;
            this.GUIDTextBox.ExternalXMLWriteEmpty = false;
            this.GUIDTextBox.IsDocHeader = false;
            this.GUIDTextBox.IsExternalXMLAttr = false;
            this.GUIDTextBox.Location = new System.Drawing.Point(291, 93);
            this.GUIDTextBox.Name = "GUIDTextBox";
            this.GUIDTextBox.ReadOnly = true;
            this.GUIDTextBox.Required = false;
            this.GUIDTextBox.Size = new System.Drawing.Size(144, 20);
            this.GUIDTextBox.TabIndex = 45;
            this.GUIDTextBox.Text = "1000";
            this.GUIDTextBox.ToolTipText = null;
            this.GUIDTextBox.TrimTextValue = false;
            this.GUIDTextBox.XmlTagName = "Top";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(281, 13);
            this.label4.TabIndex = 46;
            this.label4.Text = "Количество записей для выборки тестового запроса:";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192))))); ;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.ForeColor = System.Drawing.Color.Green;
            this.label5.Location = new System.Drawing.Point(0, 31);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(582, 59);
            this.label5.TabIndex = 47;
            this.label5.Text = "Данный запрос возвращаетдиагностическую информацию по БД:\r\n1. Размер файла базы данных\r\n2. Размер свободного места в файле базы данных\r\n3. Время отработки тестового запроса";
            // 
            // ReportDiagDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(582, 240);
            this.Name = "ReportDiagDB";
            this.Text = "Диагностика БД";
            this.mianPanel.ResumeLayout(false);
            this.mianPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
