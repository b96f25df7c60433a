namespace CourierPluginMaintaince
{
    partial class ImportDocs
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportDocs));
            this.label1 = new System.Windows.Forms.Label();
            this.saveDataBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.impNoformChb = new System.Windows.Forms.CheckBox();
            this.impAlocoChb = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.accountDG = new System.Windows.Forms.DataGridView();
            this.ImportCol = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.AccountCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pathLinkLbl = new System.Windows.Forms.LinkLabel();
            this.pathLbl = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accountDG)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Путь:";
            // 
            // saveDataBtn
            // 
            this.saveDataBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveDataBtn.Enabled = false;
            this.saveDataBtn.Location = new System.Drawing.Point(338, 18);
            this.saveDataBtn.Name = "saveDataBtn";
            this.saveDataBtn.Size = new System.Drawing.Size(88, 23);
            this.saveDataBtn.TabIndex = 6;
            this.saveDataBtn.Text = "Сохранить";
            this.saveDataBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.saveDataBtn.UseVisualStyleBackColor = true;
            this.saveDataBtn.Click += new System.EventHandler(this.saveDataBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(432, 18);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(88, 23);
            this.cancelBtn.TabIndex = 7;
            this.cancelBtn.Text = "Отмена";
            this.cancelBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // impNoformChb
            // 
            this.impNoformChb.AutoSize = true;
            this.impNoformChb.Checked = true;
            this.impNoformChb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.impNoformChb.Location = new System.Drawing.Point(3, 3);
            this.impNoformChb.Name = "impNoformChb";
            this.impNoformChb.Size = new System.Drawing.Size(233, 17);
            this.impNoformChb.TabIndex = 9;
            this.impNoformChb.Text = "Импорт неформализованной отчетности";
            this.impNoformChb.UseVisualStyleBackColor = true;
            // 
            // impAlocoChb
            // 
            this.impAlocoChb.AutoSize = true;
            this.impAlocoChb.Location = new System.Drawing.Point(3, 23);
            this.impAlocoChb.Name = "impAlocoChb";
            this.impAlocoChb.Size = new System.Drawing.Size(192, 17);
            this.impAlocoChb.TabIndex = 9;
            this.impAlocoChb.Text = "Импорт алкогольной отчетности";
            this.impAlocoChb.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.accountDG);
            this.panel1.Controls.Add(this.impNoformChb);
            this.panel1.Controls.Add(this.impAlocoChb);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 49);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(532, 185);
            this.panel1.TabIndex = 10;
            // 
            // accountDG
            // 
            this.accountDG.AllowUserToAddRows = false;
            this.accountDG.AllowUserToDeleteRows = false;
            this.accountDG.AllowUserToResizeRows = false;
            this.accountDG.BackgroundColor = System.Drawing.Color.White;
            this.accountDG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.accountDG.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ImportCol,
            this.AccountCol,
            this.NameCol});
            this.accountDG.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.accountDG.Location = new System.Drawing.Point(0, 58);
            this.accountDG.MultiSelect = false;
            this.accountDG.Name = "accountDG";
            this.accountDG.RowHeadersVisible = false;
            this.accountDG.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.accountDG.Size = new System.Drawing.Size(532, 127);
            this.accountDG.TabIndex = 10;
            // 
            // ImportCol
            // 
            this.ImportCol.DataPropertyName = "Import";
            this.ImportCol.HeaderText = "Имп.";
            this.ImportCol.Name = "ImportCol";
            this.ImportCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ImportCol.Width = 40;
            // 
            // AccountCol
            // 
            this.AccountCol.DataPropertyName = "Code";
            this.AccountCol.HeaderText = "Аккаунт";
            this.AccountCol.Name = "AccountCol";
            this.AccountCol.ReadOnly = true;
            this.AccountCol.Width = 150;
            // 
            // NameCol
            // 
            this.NameCol.DataPropertyName = "Name";
            this.NameCol.HeaderText = "Наименование";
            this.NameCol.Name = "NameCol";
            this.NameCol.ReadOnly = true;
            this.NameCol.Width = 300;
            // 
            // panel2
            // 
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.saveDataBtn);
            this.panel2.Controls.Add(this.cancelBtn);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 234);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(532, 53);
            this.panel2.TabIndex = 11;
            // 
            // panel3
            // 
            this.panel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel3.Controls.Add(this.pathLinkLbl);
            this.panel3.Controls.Add(this.pathLbl);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(532, 49);
            this.panel3.TabIndex = 12;
            // 
            // pathLinkLbl
            // 
            this.pathLinkLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pathLinkLbl.AutoSize = true;
            this.pathLinkLbl.BackColor = System.Drawing.Color.Transparent;
            this.pathLinkLbl.Location = new System.Drawing.Point(426, 16);
            this.pathLinkLbl.Name = "pathLinkLbl";
            this.pathLinkLbl.Size = new System.Drawing.Size(94, 13);
            this.pathLinkLbl.TabIndex = 8;
            this.pathLinkLbl.TabStop = true;
            this.pathLinkLbl.Text = "Выбрать каталог";
            this.pathLinkLbl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.pathLinkLbl_LinkClicked);
            // 
            // pathLbl
            // 
            this.pathLbl.AutoSize = true;
            this.pathLbl.BackColor = System.Drawing.Color.Transparent;
            this.pathLbl.Location = new System.Drawing.Point(57, 18);
            this.pathLbl.Name = "pathLbl";
            this.pathLbl.Size = new System.Drawing.Size(66, 13);
            this.pathLbl.TabIndex = 6;
            this.pathLbl.Text = "неизвестно";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label10);
            this.panel4.Location = new System.Drawing.Point(3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(329, 50);
            this.panel4.TabIndex = 8;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Moccasin;
            this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label10.ForeColor = System.Drawing.Color.Maroon;
            this.label10.Location = new System.Drawing.Point(0, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(329, 50);
            this.label10.TabIndex = 8;
            this.label10.Text = resources.GetString("label10.Text");
            // 
            // ImportDocs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(532, 287);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportDocs";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Импорт документов";
            this.Shown += new System.EventHandler(this.ImportDocs_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accountDG)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button saveDataBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.CheckBox impNoformChb;
        private System.Windows.Forms.CheckBox impAlocoChb;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label pathLbl;
        private System.Windows.Forms.LinkLabel pathLinkLbl;
        private System.Windows.Forms.DataGridView accountDG;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ImportCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn AccountCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameCol;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label10;
    }
}
