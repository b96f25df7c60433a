namespace CourierPluginSoedReport
{
    partial class ReportErrorDocuments
    {
        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportErrorDocuments));
            this.label4 = new System.Windows.Forms.Label();
            this.errorTypeComboBox = new Courier.NET.VisualComponents.CourierValueComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.mianPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // mianPanel
            // 
            this.mianPanel.Controls.Add(this.panel2);
            this.mianPanel.Location = new System.Drawing.Point(0, 49);
            this.mianPanel.Size = new System.Drawing.Size(539, 140);
            this.mianPanel.Controls.SetChildIndex(this.label9, 0);
            this.mianPanel.Controls.SetChildIndex(this.panelPeriod, 0);
            this.mianPanel.Controls.SetChildIndex(this.rcptBox, 0);
            this.mianPanel.Controls.SetChildIndex(this.panel2, 0);
            // 
            // rcptBox
            // 
            this.rcptBox.Size = new System.Drawing.Size(452, 21);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(0, 127);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Location = new System.Drawing.Point(0, 189);
            this.panel1.Size = new System.Drawing.Size(539, 47);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.Location = new System.Drawing.Point(12, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(138, 13);
            this.label4.TabIndex = 27;
            this.label4.Text = "Ошибка в сообщении:";
            // 
            // errorTypeComboBox
            // 
            this.errorTypeComboBox.BackColor = System.Drawing.Color.AntiqueWhite;
            this.errorTypeComboBox.CheckPattern = null;
            this.errorTypeComboBox.Description = null;
            this.errorTypeComboBox.DontCheckEmpty = false;
            this.errorTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorTypeComboBox.FormattingEnabled = true;
            this.errorTypeComboBox.IsDocHeader = false;
            this.errorTypeComboBox.ItemTextFormat = null;
            this.errorTypeComboBox.Location = new System.Drawing.Point(154, 10);
            this.errorTypeComboBox.Name = "errorTypeComboBox";
            this.errorTypeComboBox.Reference = null;
            this.errorTypeComboBox.Required = false;
            this.errorTypeComboBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.errorTypeComboBox.Size = new System.Drawing.Size(148, 21);
            this.errorTypeComboBox.TabIndex = 29;
            this.errorTypeComboBox.ToolTipText = null;
            this.errorTypeComboBox.XmlTagName = "errorType";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.errorTypeComboBox);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 85);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(539, 42);
            this.panel2.TabIndex = 30;
            // 
            // ReportErrorDocuments
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 236);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ReportErrorDocuments";
            this.Text = "Отчет по документам с ошибками";
            this.mianPanel.ResumeLayout(false);
            this.mianPanel.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label4;
        private Courier.NET.VisualComponents.CourierValueComboBox errorTypeComboBox;
        private System.Windows.Forms.Panel panel2;
    }
}
