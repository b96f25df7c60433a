namespace CourierPluginSoedReport
{
    partial class DefaultSoedReportForm
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.mianPanel = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.rcptBox = new System.Windows.Forms.ComboBox();
            this.panelPeriod = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.dateFromPicker = new System.Windows.Forms.DateTimePicker();
            this.labelTo = new System.Windows.Forms.Label();
            this.dateToPicker = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.mianPanel.SuspendLayout();
            this.panelPeriod.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.label1.Size = new System.Drawing.Size(540, 49);
            this.label1.TabIndex = 0;
            this.label1.Text = "Запрос на формирование отчета СОЭД";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mianPanel
            // 
            this.mianPanel.Controls.Add(this.label2);
            this.mianPanel.Controls.Add(this.rcptBox);
            this.mianPanel.Controls.Add(this.panelPeriod);
            this.mianPanel.Controls.Add(this.label9);
            this.mianPanel.Location = new System.Drawing.Point(0, 49);
            this.mianPanel.Name = "mianPanel";
            this.mianPanel.Size = new System.Drawing.Size(540, 182);
            this.mianPanel.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(5, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Получатель:";
            // 
            // rcptBox
            // 
            this.rcptBox.BackColor = System.Drawing.Color.AntiqueWhite;
            this.rcptBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.rcptBox.FormattingEnabled = true;
            this.rcptBox.Location = new System.Drawing.Point(80, 5);
            this.rcptBox.Name = "rcptBox";
            this.rcptBox.Size = new System.Drawing.Size(453, 21);
            this.rcptBox.TabIndex = 1;
            // 
            // panelPeriod
            // 
            this.panelPeriod.Controls.Add(this.label3);
            this.panelPeriod.Controls.Add(this.dateFromPicker);
            this.panelPeriod.Controls.Add(this.labelTo);
            this.panelPeriod.Controls.Add(this.dateToPicker);
            this.panelPeriod.Location = new System.Drawing.Point(0, 31);
            this.panelPeriod.Name = "panelPeriod";
            this.panelPeriod.Size = new System.Drawing.Size(400, 30);
            this.panelPeriod.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.Location = new System.Drawing.Point(14, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Период с:";
            // 
            // dateFromPicker
            // 
            this.dateFromPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateFromPicker.Location = new System.Drawing.Point(80, 5);
            this.dateFromPicker.Name = "dateFromPicker";
            this.dateFromPicker.Size = new System.Drawing.Size(110, 20);
            this.dateFromPicker.TabIndex = 1;
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelTo.Location = new System.Drawing.Point(200, 8);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(26, 13);
            this.labelTo.TabIndex = 2;
            this.labelTo.Text = "по:";
            // 
            // dateToPicker
            // 
            this.dateToPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateToPicker.Location = new System.Drawing.Point(230, 5);
            this.dateToPicker.Name = "dateToPicker";
            this.dateToPicker.Size = new System.Drawing.Size(110, 20);
            this.dateToPicker.TabIndex = 3;
            // 
            // label9
            // 
            this.label9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label9.ForeColor = System.Drawing.Color.Maroon;
            this.label9.Location = new System.Drawing.Point(0, 169);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(540, 13);
            this.label9.TabIndex = 3;
            this.label9.Text = "*Отчет формирует выбранный получатель СОЭД";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.okButton);
            this.panel1.Controls.Add(this.cancelButton);
            this.panel1.Location = new System.Drawing.Point(0, 231);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(540, 45);
            this.panel1.TabIndex = 2;
            // 
            // okButton
            // 
            this.okButton.BackColor = System.Drawing.SystemColors.Control;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(9, 10);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.SystemColors.Control;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(90, 10);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Отмена";
            // 
            // DefaultSoedReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(540, 276);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mianPanel);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DefaultSoedReportForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Запрос на формирование отчета";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DefaultSoedReportForm_FormClosing);
            this.mianPanel.ResumeLayout(false);
            this.mianPanel.PerformLayout();
            this.panelPeriod.ResumeLayout(false);
            this.panelPeriod.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        protected System.Windows.Forms.Panel mianPanel;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ComboBox rcptBox;
        protected System.Windows.Forms.Panel panelPeriod;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dateFromPicker;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.DateTimePicker dateToPicker;
        protected System.Windows.Forms.Label label9;
        protected System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Button okButton;
        protected System.Windows.Forms.Button cancelButton;
    }
}
