/*
 * Binds a report-request XML node to the form's controls and back. edit stores the node, fills
 * every tagged control and the two date pickers from it, then shows the dialog until OK passes
 * onOKPressing, customCheck and checkRequired. After that it writes the control values, the dates
 * and the chosen recipient's attributes back into the document. Control trees are walked
 * recursively: a control with a tag name is bound to the child element of that name, and any other
 * control is searched for tagged children. The FormClosing handler records whether OK closed the
 * form and whether the period panel was visible, and edit and Description read those flags.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using Courier.NET.DB;
using Courier.NET.engine;
using Courier.NET.VisualComponents;
using MelveLin.engine;
using MelveLin.GUI;
using MelveLin.util;

namespace CourierPluginSoedReport
{
    /// <summary>
    /// Базовая форма запроса на формирование отчета СОЭД: получатель, период и кнопки OK/Отмена
    /// </summary>
    public partial class DefaultSoedReportForm : Form
    {
        /// <summary>
        /// Dates are both parsed and written in this pattern with the invariant culture, so the
        /// stored text round-trips: two-digit day, two-digit month and four-digit year joined by
        /// dots.
        /// </summary>
        private const string DateFormat = "dd.MM.yyyy";

        /// <summary>
        /// Set by init; this class only stores it, for use by derived forms.
        /// </summary>
        protected CourierEngine engine;
        /// <summary>
        /// Node given to edit; loadValues, saveValues, setValue and saveReceiver all dereference
        /// it, so they work only from edit onwards.
        /// </summary>
        private XmlNode docNode;
        /// <summary>
        /// Copied from panelPeriod.Visible when the form closes; false until the first close, so
        /// Description returns only the title before then.
        /// </summary>
        private bool periodShown;
        private bool okPressed;

        /// <summary>
        /// Тип документа, который редактирует форма
        /// </summary>
        public string DocType
        {
            get { return "SOEDREP-REQUEST"; }
        }

        /// <summary>
        /// Код отчета (ABN, DIAGDB, ERROR, MSG, ONEWIN, TRAF)
        /// </summary>
        public string DocCode { get; set; }

        public CourierDocument Document { get; set; }

        /// <summary>
        /// "Пустой" конструктор для плагиновой машины
        /// </summary>
        public DefaultSoedReportForm()
        {
            // While plugins are loading, the controls are never created, so any member that
            // touches a control must not be called on such an instance.
            if (GenericPluginsManager.pluginsLoadingInProgress) return;
            InitializeComponent();
        }

        public void init(CourierEngine engine)
        {
            this.engine = engine;
        }

        /// <summary>
        /// Описание документа: название отчета и, если он задан, период
        /// </summary>
        public string Description
        {
            get
            {
                // With the period shown, the result is the window title plus " за период с " and
                // both dates in DateFormat.
                if (!periodShown) return Text;
                return Text + " за период с " + dateFromPicker.Value.ToString(DateFormat) + " по " + dateToPicker.Value.ToString(DateFormat);
            }
        }

        /// <summary>
        /// Заполняет список получателей; значение элемента - Id абонента
        /// </summary>
        public void fillRcptBox(List<CourierAbonent> abonents)
        {
            // The item value is the abonent Id as text; saveReceiver parses it back with
            // int.Parse. An empty list leaves nothing selected, and then saveReceiver writes
            // nothing.
            rcptBox.Items.Clear();
            foreach (CourierAbonent abn in abonents)
                rcptBox.Items.Add(new TextAndValueItem(abn.Name + " (" + abn.email + ")", abn.Id.ToString()));
            if (rcptBox.Items.Count > 0)
                rcptBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Выбирает получателя по Id; если такого нет, выбор не меняется
        /// </summary>
        public void SelectItemByID(int abnId)
        {
            // Matches by comparing the Id's string form with each item value; the first match
            // wins.
            foreach (TextAndValueItem item in rcptBox.Items)
                if (item.value == abnId.ToString())
                {
                    rcptBox.SelectedItem = item;
                    return;
                }
        }

        /// <summary>
        /// Заполняет поля из узла Документ, показывает форму и по OK записывает значения полей в узел
        /// </summary>
        public virtual bool edit(XmlNode docNode)
        {
            this.docNode = docNode;
            // Tagged controls load first; a date element that is missing or not in DateFormat
            // leaves that picker unchanged.
            loadValues(this);
            DateTime date;
            if (DateTime.TryParseExact(getText(docNode["dateFrom"]), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                dateFromPicker.Value = date;
            if (DateTime.TryParseExact(getText(docNode["dateTo"]), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                dateToPicker.Value = date;

            // Each pass reopens the dialog with the values already entered, so a failed check
            // keeps the user's input.
            while (true)
            {
                if (ShowDialog() == DialogResult.OK)
                {
                    onOKPressing();
                    // onOKPressing runs before both checks, so a derived form can adjust fields
                    // they test. customCheck runs first, and checkRequired is skipped when it
                    // fails.
                    if (customCheck() && checkRequired(this))
                        break;
                }
                // OK, сброшенный обработчиком формы (DialogResult = None), показывает форму снова
                else if (!okPressed)
                    return false;
            }

            // Values are written only after OK passes the checks; on cancel, edit returns false
            // and the node is left unchanged.
            saveValues(this);
            // Forms that hide the period panel leave any existing dateFrom and dateTo elements
            // untouched.
            if (periodShown)
            {
                setValue("dateFrom", dateFromPicker.Value.ToString(DateFormat));
                setValue("dateTo", dateToPicker.Value.ToString(DateFormat));
            }
            saveReceiver();
            return true;
        }

        /// <summary>
        /// Вызывается по OK до проверок
        /// </summary>
        protected virtual void onOKPressing()
        {
        }

        /// <summary>
        /// Дополнительная проверка формы; false оставляет форму открытой
        /// </summary>
        protected virtual bool customCheck()
        {
            return true;
        }

        private void DefaultSoedReportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Read in edit after ShowDialog returns; the two flags hold the state at the moment of
            // closing.
            okPressed = DialogResult == DialogResult.OK;
            periodShown = panelPeriod.Visible;
        }

        private bool checkRequired(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                // Only enabled CourierTextBox and CourierValueComboBox controls marked Required
                // are checked. Their value is the trimmed or raw text, or the selected item's
                // value, and empty counts as missing.
                bool required = (c is CourierTextBox && ((CourierTextBox)c).Required) || (c is CourierValueComboBox && ((CourierValueComboBox)c).Required);
                if (required && c.Enabled && string.IsNullOrEmpty(getValue(c)))
                {
                    string name = c is CourierTextBox ? ((CourierTextBox)c).ToolTipText : ((CourierValueComboBox)c).ToolTipText;
                    // The field is named by its tooltip, or by the control name when the tooltip
                    // is null.
                    GenericArmGUI.getInstance().showMessage("Не заполнено обязательное поле \"" + (name ?? c.Name) + "\"!");
                    return false;
                }
                // Depth-first: the first missing field in control order stops the walk after a
                // single message.
                if (!checkRequired(c))
                    return false;
            }
            return true;
        }

        private static string getTagName(Control c)
        {
            if (c is CourierTextBox) return ((CourierTextBox)c).XmlTagName;
            if (c is CourierValueComboBox) return ((CourierValueComboBox)c).XmlTagName;
            if (c is CourierCheckBox) return ((CourierCheckBox)c).XmlTagName;
            // Null marks a control that is not bound itself; loadValues and saveValues descend
            // into its children.
            return null;
        }

        private static string getValue(Control c)
        {
            if (c is CourierTextBox)
                return ((CourierTextBox)c).TrimTextValue ? c.Text.Trim() : c.Text;
            // XmlConvert writes "true" or "false", which loadValues compares with "true" when
            // reading.
            if (c is CourierCheckBox)
                return XmlConvert.ToString(((CourierCheckBox)c).Checked);
            // Reached only for combo boxes; when no TextAndValueItem is selected, the displayed
            // text is used.
            TextAndValueItem item = ((ComboBox)c).SelectedItem as TextAndValueItem;
            return item != null ? item.value : c.Text;
        }

        private void loadValues(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                string tag = getTagName(c);
                // A tagged control whose element is absent from the node keeps its current value
                // and is searched for children like an untagged one.
                XmlElement node = string.IsNullOrEmpty(tag) ? null : docNode[tag];
                if (node == null)
                    loadValues(c);
                else if (c is CourierCheckBox)
                    ((CourierCheckBox)c).Checked = node.InnerText == "true";
                else if (c is CourierValueComboBox)
                {
                    // No break here, so if several items share the value, the last one stays
                    // selected.
                    foreach (object item in ((ComboBox)c).Items)
                        if (item is TextAndValueItem && ((TextAndValueItem)item).value == node.InnerText)
                            ((ComboBox)c).SelectedItem = item;
                }
                else
                    c.Text = node.InnerText;
            }
        }

        private void saveValues(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                string tag = getTagName(c);
                if (string.IsNullOrEmpty(tag))
                    saveValues(c);
                else
                    setValue(tag, getValue(c));
            }
        }

        private void setValue(string tag, string value)
        {
            // The indexer returns the first child element with that name; a missing element is
            // created and appended under docNode.
            XmlNode node = docNode[tag];
            if (node == null)
                node = docNode.AppendChild(docNode.OwnerDocument.CreateElement(tag));
            node.InnerText = value;
        }

        private static string getText(XmlNode node)
        {
            return node == null ? null : node.InnerText;
        }

        /// <summary>
        /// Записывает в заголовок Получатель выбранного абонента
        /// </summary>
        private void saveReceiver()
        {
            // The first "Получатель" element is searched in the whole owner document, not only
            // under docNode; if there is none, nothing is written.
            XmlElement receiver = docNode.OwnerDocument.GetElementsByTagName("Получатель")[0] as XmlElement;
            TextAndValueItem item = rcptBox.SelectedItem as TextAndValueItem;
            if (receiver == null || item == null)
                return;
            CourierAbonent abn = AGenericDBRecord.get<CourierAbonent>("ABN_ID=@param1", int.Parse(item.value));
            receiver.SetAttribute("Код", abn.code);
            receiver.SetAttribute("Email", abn.email);
            receiver.SetAttribute("Наименование", abn.Name);
        }
    }
}
