namespace CourierPluginSoedReport {
    partial class ReportTrafDocuments {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportTrafDocuments));
            this.panel2 = new System.Windows.Forms.Panel();
            this.fromFileBtn2 = new System.Windows.Forms.Button();
            this.fromFileBtn = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.diagCheckBox = new Courier.NET.VisualComponents.CourierCheckBox();
            this.xmsgIDComboBox = new Courier.NET.VisualComponents.CourierValueComboBox();
            this.xmsgIDTextBox = new Courier.NET.VisualComponents.CourierTextBox();
            this.subjectTextBox = new Courier.NET.VisualComponents.CourierTextBox();
            this.fileNameTextBox = new Courier.NET.VisualComponents.CourierTextBox();
            this.emailToTextBox = new Courier.NET.VisualComponents.CourierTextBox();
            this.nameToTextBox = new Courier.NET.VisualComponents.CourierTextBox();
            this.nameFromTextBox = new Courier.NET.VisualComponents.CourierTextBox();
            this.emailFromTextBox = new Courier.NET.VisualComponents.CourierTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.mianPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // mianPanel
            // 
            this.mianPanel.Controls.Add(this.panel2);
            this.mianPanel.Location = new System.Drawing.Point(0, 49);
            this.mianPanel.Size = new System.Drawing.Size(562, 326);
            this.mianPanel.Controls.SetChildIndex(this.label9, 0);
            this.mianPanel.Controls.SetChildIndex(this.panelPeriod, 0);
            this.mianPanel.Controls.SetChildIndex(this.rcptBox, 0);
            this.mianPanel.Controls.SetChildIndex(this.panel2, 0);
            // 
            // rcptBox
            // 
            this.rcptBox.Size = new System.Drawing.Size(475, 21);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(0, 313);
            // 
            // okButton
            // 
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Location = new System.Drawing.Point(0, 375);
            this.panel1.Size = new System.Drawing.Size(562, 47);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.fromFileBtn2);
            this.panel2.Controls.Add(this.fromFileBtn);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.diagCheckBox);
            this.panel2.Controls.Add(this.xmsgIDComboBox);
            this.panel2.Controls.Add(this.xmsgIDTextBox);
            this.panel2.Controls.Add(this.subjectTextBox);
            this.panel2.Controls.Add(this.fileNameTextBox);
            this.panel2.Controls.Add(this.emailToTextBox);
            this.panel2.Controls.Add(this.nameToTextBox);
            this.panel2.Controls.Add(this.nameFromTextBox);
            this.panel2.Controls.Add(this.emailFromTextBox);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 73);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(562, 240);
            this.panel2.TabIndex = 27;
            // 
            // fromFileBtn2
            // 
            this.fromFileBtn2.BackColor = System.Drawing.Color.Transparent;
            this.fromFileBtn2.Location = new System.Drawing.Point(63, 85);
            this.fromFileBtn2.Name = "fromFileBtn2";
            this.fromFileBtn2.Size = new System.Drawing.Size(25, 25);
            this.fromFileBtn2.TabIndex = 51;
            this.fromFileBtn2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.fromFileBtn2.UseVisualStyleBackColor = false;
            this.fromFileBtn2.Click += new System.EventHandler(this.fromFileBtn2_Click);
            // 
            // fromFileBtn
            // 
            this.fromFileBtn.BackColor = System.Drawing.Color.Transparent;
            this.fromFileBtn.Location = new System.Drawing.Point(63, 172);
            this.fromFileBtn.Name = "fromFileBtn";
            this.fromFileBtn.Size = new System.Drawing.Size(25, 25);
            this.fromFileBtn.TabIndex = 50;
            this.fromFileBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.fromFileBtn.UseVisualStyleBackColor = false;
            this.fromFileBtn.Click += new System.EventHandler(this.fromFileBtn_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label13.ForeColor = System.Drawing.Color.Maroon;
            this.label13.Location = new System.Drawing.Point(0, 227);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(384, 13);
            this.label13.TabIndex = 49;
            this.label13.Text = "Email и (X)Massage-ID ищутся по значению, остальные поля по вхождению";
            // 
            // diagCheckBox
            // 
            this.diagCheckBox.AutoSize = true;
            this.diagCheckBox.CheckPattern = null;
            this.diagCheckBox.Description = null;
            this.diagCheckBox.DontCheckEmpty = false;
            this.diagCheckBox.IsDocHeader = false;
            this.diagCheckBox.Location = new System.Drawing.Point(415, 208);
            this.diagCheckBox.Name = "diagCheckBox";
            this.diagCheckBox.Required = false;
            this.diagCheckBox.Size = new System.Drawing.Size(135, 17);
            this.diagCheckBox.TabIndex = 48;
            this.diagCheckBox.Text = "включая диагностику";
            this.diagCheckBox.ToolTipText = null;
            this.diagCheckBox.UseVisualStyleBackColor = true;
            this.diagCheckBox.XmlTagName = "enableDiag";
            // 
            // xmsgIDComboBox
            // 
            this.xmsgIDComboBox.BackColor = System.Drawing.Color.AntiqueWhite;
            this.xmsgIDComboBox.CheckPattern = null;
            this.xmsgIDComboBox.Description = null;
            this.xmsgIDComboBox.DontCheckEmpty = false;
            this.xmsgIDComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.xmsgIDComboBox.FormattingEnabled = true;
            this.xmsgIDComboBox.IsDocHeader = false;
            this.xmsgIDComboBox.ItemTextFormat = null;
            this.xmsgIDComboBox.Location = new System.Drawing.Point(100, 205);
            this.xmsgIDComboBox.Name = "xmsgIDComboBox";
            this.xmsgIDComboBox.Reference = null;
            this.xmsgIDComboBox.Required = false;
            this.xmsgIDComboBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.xmsgIDComboBox.Size = new System.Drawing.Size(300, 21);
            this.xmsgIDComboBox.TabIndex = 29;
            this.xmsgIDComboBox.ToolTipText = null;
            this.xmsgIDComboBox.XmlTagName = "filter";
            // 
            // xmsgIDTextBox
            // 
            this.xmsgIDTextBox.BackColor = System.Drawing.Color.AntiqueWhite;
            this.xmsgIDTextBox.CheckPattern = null;
            this.xmsgIDTextBox.DefaultProperty = null;
            this.xmsgIDTextBox.Description = null;
            this.xmsgIDTextBox.DontCheckEmpty = false;
            this.xmsgIDTextBox.IsDocHeader = false;
            this.xmsgIDTextBox.Location = new System.Drawing.Point(100, 150);
            this.xmsgIDTextBox.Multiline = true;
            this.xmsgIDTextBox.Name = "xmsgIDTextBox";
            this.xmsgIDTextBox.Required = false;
            this.xmsgIDTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.xmsgIDTextBox.Size = new System.Drawing.Size(450, 45);
            this.xmsgIDTextBox.TabIndex = 17;
            this.xmsgIDTextBox.ToolTipText = "Значения задаются через разделитель \";\"";
            this.xmsgIDTextBox.TrimTextValue = false;
            this.xmsgIDTextBox.UseSystemPasswordChar = true;
            this.xmsgIDTextBox.XmlTagName = "MSGXID";
            // 
            // subjectTextBox
            // 
            this.subjectTextBox.BackColor = System.Drawing.Color.AntiqueWhite;
            this.subjectTextBox.CheckPattern = null;
            this.subjectTextBox.DefaultProperty = null;
            this.subjectTextBox.Description = null;
            this.subjectTextBox.DontCheckEmpty = false;
            this.subjectTextBox.IsDocHeader = false;
            this.subjectTextBox.Location = new System.Drawing.Point(100, 120);
            this.subjectTextBox.Name = "subjectTextBox";
            this.subjectTextBox.Required = false;
            this.subjectTextBox.Size = new System.Drawing.Size(450, 20);
            this.subjectTextBox.TabIndex = 17;
            this.subjectTextBox.ToolTipText = "";
            this.subjectTextBox.TrimTextValue = false;
            this.subjectTextBox.XmlTagName = "subject";
            // 
            // fileNameTextBox
            // 
            this.fileNameTextBox.BackColor = System.Drawing.Color.AntiqueWhite;
            this.fileNameTextBox.CheckPattern = null;
            this.fileNameTextBox.DefaultProperty = null;
            this.fileNameTextBox.Description = null;
            this.fileNameTextBox.DontCheckEmpty = false;
            this.fileNameTextBox.IsDocHeader = false;
            this.fileNameTextBox.Location = new System.Drawing.Point(100, 65);
            this.fileNameTextBox.Multiline = true;
            this.fileNameTextBox.Name = "fileNameTextBox";
            this.fileNameTextBox.Required = false;
            this.fileNameTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.fileNameTextBox.Size = new System.Drawing.Size(450, 45);
            this.fileNameTextBox.TabIndex = 17;
            this.fileNameTextBox.ToolTipText = "Значения задаются через разделитель \";\"";
            this.fileNameTextBox.TrimTextValue = false;
            this.fileNameTextBox.XmlTagName = "fileName";
            // 
            // emailToTextBox
            // 
            this.emailToTextBox.BackColor = System.Drawing.Color.AntiqueWhite;
            this.emailToTextBox.CheckPattern = null;
            this.emailToTextBox.DefaultProperty = null;
            this.emailToTextBox.Description = null;
            this.emailToTextBox.DontCheckEmpty = false;
            this.emailToTextBox.IsDocHeader = false;
            this.emailToTextBox.Location = new System.Drawing.Point(100, 35);
            this.emailToTextBox.Name = "emailToTextBox";
            this.emailToTextBox.Required = false;
            this.emailToTextBox.Size = new System.Drawing.Size(180, 20);
            this.emailToTextBox.TabIndex = 17;
            this.emailToTextBox.ToolTipText = null;
            this.emailToTextBox.TrimTextValue = false;
            this.emailToTextBox.XmlTagName = "rcvEmail";
            // 
            // nameToTextBox
            // 
            this.nameToTextBox.BackColor = System.Drawing.Color.AntiqueWhite;
            this.nameToTextBox.CheckPattern = null;
            this.nameToTextBox.DefaultProperty = null;
            this.nameToTextBox.Description = null;
            this.nameToTextBox.DontCheckEmpty = false;
            this.nameToTextBox.IsDocHeader = false;
            this.nameToTextBox.Location = new System.Drawing.Point(370, 35);
            this.nameToTextBox.Name = "nameToTextBox";
            this.nameToTextBox.Required = false;
            this.nameToTextBox.Size = new System.Drawing.Size(180, 20);
            this.nameToTextBox.TabIndex = 17;
            this.nameToTextBox.ToolTipText = null;
            this.nameToTextBox.TrimTextValue = false;
            this.nameToTextBox.XmlTagName = "rcvName";
            // 
            // nameFromTextBox
            // 
            this.nameFromTextBox.BackColor = System.Drawing.Color.AntiqueWhite;
            this.nameFromTextBox.CheckPattern = null;
            this.nameFromTextBox.DefaultProperty = null;
            this.nameFromTextBox.Description = null;
            this.nameFromTextBox.DontCheckEmpty = false;
            this.nameFromTextBox.IsDocHeader = false;
            this.nameFromTextBox.Location = new System.Drawing.Point(370, 5);
            this.nameFromTextBox.Name = "nameFromTextBox";
            this.nameFromTextBox.Required = false;
            this.nameFromTextBox.Size = new System.Drawing.Size(180, 20);
            this.nameFromTextBox.TabIndex = 17;
            this.nameFromTextBox.ToolTipText = null;
            this.nameFromTextBox.TrimTextValue = false;
            this.nameFromTextBox.XmlTagName = "sndName";
            // 
            // emailFromTextBox
            // 
            this.emailFromTextBox.BackColor = System.Drawing.Color.AntiqueWhite;
            this.emailFromTextBox.CheckPattern = null;
            this.emailFromTextBox.DefaultProperty = null;
            this.emailFromTextBox.Description = null;
            this.emailFromTextBox.DontCheckEmpty = false;
            this.emailFromTextBox.IsDocHeader = false;
            this.emailFromTextBox.Location = new System.Drawing.Point(100, 5);
            this.emailFromTextBox.Name = "emailFromTextBox";
            this.emailFromTextBox.Required = false;
            this.emailFromTextBox.Size = new System.Drawing.Size(180, 20);
            this.emailFromTextBox.TabIndex = 17;
            this.emailFromTextBox.ToolTipText = null;
            this.emailFromTextBox.TrimTextValue = false;
            this.emailFromTextBox.XmlTagName = "sndEmail";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label12.Location = new System.Drawing.Point(40, 208);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(57, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Фильтр:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label11.Location = new System.Drawing.Point(5, 153);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(94, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "(X)Message-ID:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label10.Location = new System.Drawing.Point(55, 123);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(42, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Тема:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label8.Location = new System.Drawing.Point(27, 68);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(70, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Вложение:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label7.Location = new System.Drawing.Point(295, 38);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(73, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Имя получ:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.Location = new System.Drawing.Point(20, 38);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(78, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Email получ:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.Location = new System.Drawing.Point(300, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Имя отпр:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.Location = new System.Drawing.Point(25, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Email отпр:";
            // 
            // ReportTrafDocuments
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 422);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ReportTrafDocuments";
            this.Text = "Почтовый трафик";
            this.mianPanel.ResumeLayout(false);
            this.mianPanel.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private Courier.NET.VisualComponents.CourierTextBox emailFromTextBox;
        private Courier.NET.VisualComponents.CourierTextBox xmsgIDTextBox;
        private Courier.NET.VisualComponents.CourierTextBox subjectTextBox;
        private Courier.NET.VisualComponents.CourierTextBox fileNameTextBox;
        private Courier.NET.VisualComponents.CourierTextBox emailToTextBox;
        private Courier.NET.VisualComponents.CourierTextBox nameToTextBox;
        private Courier.NET.VisualComponents.CourierTextBox nameFromTextBox;
        private Courier.NET.VisualComponents.CourierValueComboBox xmsgIDComboBox;
        private Courier.NET.VisualComponents.CourierCheckBox diagCheckBox;
        internal System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button fromFileBtn;
        private System.Windows.Forms.Button fromFileBtn2;
    }
}
