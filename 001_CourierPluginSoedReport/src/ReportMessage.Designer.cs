namespace CourierPluginSoedReport
{
    partial class ReportMessage
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Код, автоматически созданный конструктором форм Windows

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
            this.panel2 = new System.Windows.Forms.Panel();
            this.contName = new Courier.NET.VisualComponents.CourierTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.fullCheckBox = new Courier.NET.VisualComponents.CourierCheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.msgID = new Courier.NET.VisualComponents.CourierTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.mianPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // mianPanel
            // 
            this.mianPanel.Controls.Add(this.panel2);
            this.mianPanel.Location = new System.Drawing.Point(0, 49);
            this.mianPanel.Size = new System.Drawing.Size(540, 182);
            this.mianPanel.Controls.SetChildIndex(this.label9, 0);
            this.mianPanel.Controls.SetChildIndex(this.rcptBox, 0);
            this.mianPanel.Controls.SetChildIndex(this.panelPeriod, 0);
            this.mianPanel.Controls.SetChildIndex(this.panel2, 0);
            // 
            // rcptBox
            // 
            this.rcptBox.Size = new System.Drawing.Size(453, 21);
            // 
            // panelPeriod
            // 
            this.panelPeriod.Visible = false;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(0, 169);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(90, 10);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(9, 10);
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Location = new System.Drawing.Point(0, 231);
            this.panel1.Size = new System.Drawing.Size(540, 45);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.contName);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.fullCheckBox);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.msgID);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 81);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(540, 88);
            this.panel2.TabIndex = 36;
            // 
            // contName
            // 
            this.contName.BackColor = System.Drawing.Color.White;
            this.contName.CheckPattern = null;
            this.contName.DefaultProperty = null;
            this.contName.Description = null;
            this.contName.DontCheckEmpty = false;
            this.contName.IsDocHeader = false;
            this.contName.Location = new System.Drawing.Point(120, 5);
            this.contName.Name = "contName";
            this.contName.Required = true;
            this.contName.Size = new System.Drawing.Size(330, 20);
            this.contName.TabIndex = 51;
            this.contName.ToolTipText = "Имя контейнера";
            this.contName.TrimTextValue = false;
            this.contName.XmlTagName = "contName";
            this.contName.TextChanged += new System.EventHandler(this.contName_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.Location = new System.Drawing.Point(5, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(109, 13);
            this.label6.TabIndex = 50;
            this.label6.Text = "Имя контейнера:";
            // 
            // fullCheckBox
            // 
            this.fullCheckBox.AutoSize = true;
            this.fullCheckBox.CheckPattern = null;
            this.fullCheckBox.Description = null;
            this.fullCheckBox.DontCheckEmpty = false;
            this.fullCheckBox.IsDocHeader = false;
            this.fullCheckBox.Location = new System.Drawing.Point(120, 60);
            this.fullCheckBox.Name = "fullCheckBox";
            this.fullCheckBox.Required = false;
            this.fullCheckBox.Size = new System.Drawing.Size(103, 17);
            this.fullCheckBox.TabIndex = 49;
            this.fullCheckBox.Text = "все документы";
            this.fullCheckBox.ToolTipText = null;
            this.fullCheckBox.UseVisualStyleBackColor = true;
            this.fullCheckBox.XmlTagName = "allDocs";
            this.fullCheckBox.CheckedChanged += new System.EventHandler(this.fullCheckBox_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label5.ForeColor = System.Drawing.Color.Maroon;
            this.label5.Location = new System.Drawing.Point(0, 75);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(438, 13);
            this.label5.TabIndex = 27;
            this.label5.Text = "*Сообщение ищется по значению (X)Message-ID (необходимо указывать полностью)!";
            // 
            // msgID
            // 
            this.msgID.BackColor = System.Drawing.Color.White;
            this.msgID.CheckPattern = null;
            this.msgID.DefaultProperty = null;
            this.msgID.Description = null;
            this.msgID.DontCheckEmpty = false;
            this.msgID.IsDocHeader = false;
            this.msgID.Location = new System.Drawing.Point(120, 35);
            this.msgID.Name = "msgID";
            this.msgID.Required = true;
            this.msgID.Size = new System.Drawing.Size(330, 20);
            this.msgID.TabIndex = 18;
            this.msgID.ToolTipText = "Message-ID сообщения";
            this.msgID.TrimTextValue = false;
            this.msgID.XmlTagName = "msgID";
            this.msgID.TextChanged += new System.EventHandler(this.msgID_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.Location = new System.Drawing.Point(35, 38);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Message-ID:";
            // 
            // ReportMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 276);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ReportMessage";
            this.Text = "Почтовое сообщение";
            this.mianPanel.ResumeLayout(false);
            this.mianPanel.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label4;
        private Courier.NET.VisualComponents.CourierTextBox msgID;
        protected System.Windows.Forms.Label label5;
        private Courier.NET.VisualComponents.CourierCheckBox fullCheckBox;
        private Courier.NET.VisualComponents.CourierTextBox contName;
        private System.Windows.Forms.Label label6;

        #endregion



    }
}
