/*
 * Administrator variant of the abonent edit form. It adds a password box bound to the XML tag
 * ПарольСОЭД, with its label, on the main tab, and it fixes the abonent type.
 */
using System.Windows.Forms;
using Courier.NET;
using Courier.NET.VisualComponents;
using MelveLin.engine;

namespace CourierPluginSoedReport

{
    /// <summary>
    /// Представляет окно редактирования данных о контрагенте
    /// </summary>
    public class SoedAdminEditForm : EditAbonentForm
    {
        System.ComponentModel.IContainer components = null;
        private CourierTextBox courierTextBox3;
        private Label label7;

        public SoedAdminEditForm()
        {
            // While plugins are loading, the form is created without building any controls.
            if (GenericPluginsManager.pluginsLoadingInProgress) return;
            InitializeComponent();
            // This replaces the resource icon set in InitializeComponent with the icon of the
            // first open form, when such a form exists.
            if (Application.OpenForms.Count > 0)
                this.Icon = Application.OpenForms[0].Icon;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SoedAdminEditForm));
            this.courierTextBox3 = new Courier.NET.VisualComponents.CourierTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tabPageMain.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageSubAbonents.SuspendLayout();
            this.tabPageUsers.SuspendLayout();
            this.panel1.SuspendLayout();
            this.certs.SuspendLayout();
            this.panelSubAbn.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageMain
            // 
            this.tabPageMain.Controls.Add(this.label7);
            this.tabPageMain.Controls.Add(this.courierTextBox3);
            this.tabPageMain.Controls.SetChildIndex(this.AbnNameLabel, 0);
            this.tabPageMain.Controls.SetChildIndex(this.CodeLabel, 0);
            this.tabPageMain.Controls.SetChildIndex(this.subjIdLabel, 0);
            this.tabPageMain.Controls.SetChildIndex(this.nameTextBox, 0);
            this.tabPageMain.Controls.SetChildIndex(this.codeTextBox, 0);
            this.tabPageMain.Controls.SetChildIndex(this.identifierTextBox, 0);
            this.tabPageMain.Controls.SetChildIndex(this.emailTextBox, 0);
            this.tabPageMain.Controls.SetChildIndex(this.EmailLabel, 0);
            this.tabPageMain.Controls.SetChildIndex(this.typeLabel, 0);
            this.tabPageMain.Controls.SetChildIndex(this.typeComboBox, 0);
            this.tabPageMain.Controls.SetChildIndex(this.nameErrorLabel, 0);
            this.tabPageMain.Controls.SetChildIndex(this.codeErrorLabel, 0);
            this.tabPageMain.Controls.SetChildIndex(this.emailErrorLabel, 0);
            this.tabPageMain.Controls.SetChildIndex(this.blockedCheckBox, 0);
            this.tabPageMain.Controls.SetChildIndex(this.courierTextBox3, 0);
            this.tabPageMain.Controls.SetChildIndex(this.label7, 0);
            // 
            // CodeLabel
            // 
            this.CodeLabel.Size = new System.Drawing.Size(29, 13);
            this.CodeLabel.Text = "Код:";
            // 
            // courierTextBox3
            // 
            this.courierTextBox3.CheckPattern = null;
            this.courierTextBox3.DefaultProperty = null;
            this.courierTextBox3.Description = null;
            this.courierTextBox3.DontCheckEmpty = false;
            this.courierTextBox3.IsDocHeader = false;
            this.courierTextBox3.Location = new System.Drawing.Point(338, 98);
            this.courierTextBox3.Name = "courierTextBox3";
            this.courierTextBox3.PasswordChar = '*';
            this.courierTextBox3.Required = false;
            this.courierTextBox3.Size = new System.Drawing.Size(78, 20);
            this.courierTextBox3.TabIndex = 44;
            this.courierTextBox3.ToolTipText = null;
            this.courierTextBox3.XmlTagName = "ПарольСОЭД"; 
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(284, 101);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 13);
            this.label7.TabIndex = 49;
            this.label7.Text = "Пароль:"; 
            // 
            // SoedAdminEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(509, 399);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SoedAdminEditForm";
            this.Text = "SoedAdminEditForm";
            this.tabPageMain.ResumeLayout(false);
            this.tabPageMain.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageSubAbonents.ResumeLayout(false);
            this.tabPageUsers.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.certs.ResumeLayout(false);
            this.panelSubAbn.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// поле <const>type</const> всегда имеет фиксированное значение для данного класса
        /// </summary>
        public override string AbnType
        {
            get
            {
                // The getter ignores whatever the setter stored, so reading the property always
                // gives "Администратор".
                return "Администратор";
            }
            set
            {
                base.AbnType = value;
            }
        } 
    }
}
