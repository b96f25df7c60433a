namespace CourierPluginMaintaince 
{
    partial class ImportOldAccounts
    {
        /// <summary>

        /// Обязательная переменная конструктора.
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

        /// <summary>
        /// Требуемый метод для поддержки конструктора - не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportOldAccounts));
            this.accountDG = new System.Windows.Forms.DataGridView();
            this.ImportCol = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.AccountCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saveDataBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.allLinkLbl = new System.Windows.Forms.LinkLabel();
            this.clearLinkLbl = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.PathLbl = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pathLinkLbl = new System.Windows.Forms.LinkLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.accountDG)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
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
            this.accountDG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accountDG.Location = new System.Drawing.Point(0, 0);
            this.accountDG.MultiSelect = false;
            this.accountDG.Name = "accountDG";
            this.accountDG.RowHeadersVisible = false;
            this.accountDG.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.accountDG.Size = new System.Drawing.Size(597, 202);
            this.accountDG.TabIndex = 0;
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
            this.NameCol.Width = 400;
            // 
            // saveDataBtn
            // 
            this.saveDataBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveDataBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.saveDataBtn.Enabled = false;
            this.saveDataBtn.Location = new System.Drawing.Point(395, 27);
            this.saveDataBtn.Name = "saveDataBtn";
            this.saveDataBtn.Size = new System.Drawing.Size(85, 23);
            this.saveDataBtn.TabIndex = 1;
            this.saveDataBtn.Text = "Импорт";
            this.saveDataBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.saveDataBtn.UseVisualStyleBackColor = true;
            this.saveDataBtn.Click += new System.EventHandler(this.saveDataBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(501, 27);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(85, 23);
            this.cancelBtn.TabIndex = 4;
            this.cancelBtn.Text = "Отмена";
            this.cancelBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // allLinkLbl
            // 
            this.allLinkLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.allLinkLbl.AutoSize = true;
            this.allLinkLbl.BackColor = System.Drawing.Color.Transparent;
            this.allLinkLbl.Location = new System.Drawing.Point(12, 37);
            this.allLinkLbl.Name = "allLinkLbl";
            this.allLinkLbl.Size = new System.Drawing.Size(26, 13);
            this.allLinkLbl.TabIndex = 5;
            this.allLinkLbl.TabStop = true;
            this.allLinkLbl.Text = "Все";
            this.allLinkLbl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // clearLinkLbl
            // 
            this.clearLinkLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.clearLinkLbl.AutoSize = true;
            this.clearLinkLbl.BackColor = System.Drawing.Color.Transparent;
            this.clearLinkLbl.Location = new System.Drawing.Point(44, 37);
            this.clearLinkLbl.Name = "clearLinkLbl";
            this.clearLinkLbl.Size = new System.Drawing.Size(54, 13);
            this.clearLinkLbl.TabIndex = 6;
            this.clearLinkLbl.TabStop = true;
            this.clearLinkLbl.Text = "Очистить";
            this.clearLinkLbl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.PathLbl);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.pathLinkLbl);
            this.panel1.Controls.Add(this.cancelBtn);
            this.panel1.Controls.Add(this.clearLinkLbl);
            this.panel1.Controls.Add(this.allLinkLbl);
            this.panel1.Controls.Add(this.saveDataBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 202);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(597, 65);
            this.panel1.TabIndex = 7;
            // 
            // PathLbl
            // 
            this.PathLbl.AutoSize = true;
            this.PathLbl.BackColor = System.Drawing.Color.Transparent;
            this.PathLbl.Location = new System.Drawing.Point(55, 13);
            this.PathLbl.Name = "PathLbl";
            this.PathLbl.Size = new System.Drawing.Size(69, 13);
            this.PathLbl.TabIndex = 9;
            this.PathLbl.Text = "не известен";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 16);
            this.label1.TabIndex = 8;
            this.label1.Text = "Путь:";
            // 
            // pathLinkLbl
            // 
            this.pathLinkLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pathLinkLbl.AutoSize = true;
            this.pathLinkLbl.BackColor = System.Drawing.Color.Transparent;
            this.pathLinkLbl.Location = new System.Drawing.Point(104, 37);
            this.pathLinkLbl.Name = "pathLinkLbl";
            this.pathLinkLbl.Size = new System.Drawing.Size(94, 13);
            this.pathLinkLbl.TabIndex = 7;
            this.pathLinkLbl.TabStop = true;
            this.pathLinkLbl.Text = "Выбрать каталог";
            this.pathLinkLbl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.accountDG);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(597, 202);
            this.panel2.TabIndex = 8;
            // 
            // ImportOldAccounts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(597, 267);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(800, 400);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 150);
            this.Name = "ImportOldAccounts";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Доступные профили";
            this.Shown += new System.EventHandler(this.ImportOldAccounts_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.accountDG)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView accountDG;
        private System.Windows.Forms.Button saveDataBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.LinkLabel allLinkLbl;
        private System.Windows.Forms.LinkLabel clearLinkLbl;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ImportCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn AccountCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameCol;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.LinkLabel pathLinkLbl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label PathLbl;
    }
}
