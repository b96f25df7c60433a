namespace CourierPluginMaintaince
{
    partial class AbonentPFR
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
            this.abonentDG = new System.Windows.Forms.DataGridView();
            this.CodeCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EmailCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saveDataBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.PathLbl = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.abonentDG)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // abonentDG
            // 
            this.abonentDG.AllowUserToAddRows = false;
            this.abonentDG.AllowUserToResizeRows = false;
            this.abonentDG.BackgroundColor = System.Drawing.Color.White;
            this.abonentDG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.abonentDG.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CodeCol,
            this.NameCol,
            this.EmailCol});
            this.abonentDG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.abonentDG.Location = new System.Drawing.Point(0, 0);
            this.abonentDG.MultiSelect = false;
            this.abonentDG.Name = "abonentDG";
            this.abonentDG.ReadOnly = true;
            this.abonentDG.RowHeadersVisible = false;
            this.abonentDG.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.abonentDG.Size = new System.Drawing.Size(597, 202);
            this.abonentDG.TabIndex = 0;
            // 
            // CodeCol
            // 
            this.CodeCol.HeaderText = "Код";
            this.CodeCol.Name = "CodeCol";
            this.CodeCol.Width = 150;
            // 
            // NameCol
            // 
            this.NameCol.HeaderText = "Наименование";
            this.NameCol.Name = "NameCol";
            this.NameCol.Width = 270;
            // 
            // EmailCol
            // 
            this.EmailCol.HeaderText = "E-mail";
            this.EmailCol.Name = "EmailCol";
            this.EmailCol.Width = 170;
            // 
            // saveDataBtn
            // 
            this.saveDataBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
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
            this.cancelBtn.TabIndex = 2;
            this.cancelBtn.Text = "Отмена";
            this.cancelBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.PathLbl);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cancelBtn);
            this.panel1.Controls.Add(this.saveDataBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 202);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(597, 65);
            this.panel1.TabIndex = 3;
            // 
            // PathLbl
            // 
            this.PathLbl.AutoSize = true;
            this.PathLbl.BackColor = System.Drawing.Color.Transparent;
            this.PathLbl.Location = new System.Drawing.Point(55, 13);
            this.PathLbl.Name = "PathLbl";
            this.PathLbl.Size = new System.Drawing.Size(69, 13);
            this.PathLbl.TabIndex = 5;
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
            this.label1.TabIndex = 4;
            this.label1.Text = "Файл:";
            // 
            // AbonentPFR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(597, 267);
            this.Controls.Add(this.abonentDG);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AbonentPFR";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Импорт абонентов из файла регистрации ПФР";
            this.Shown += new System.EventHandler(this.AbonentPFR_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.abonentDG)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView abonentDG;
        private System.Windows.Forms.DataGridViewTextBoxColumn CodeCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn EmailCol;
        private System.Windows.Forms.Button saveDataBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label PathLbl;
        private System.Windows.Forms.Label label1;
    }
}
