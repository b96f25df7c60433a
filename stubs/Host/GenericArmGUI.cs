// Stand-in for the host's MelveLin.GUI: the main window with its message dialogs and file dialogs, the icons cache, the certificate picker.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using MelveLin.engine;

namespace MelveLin.GUI
{
    /// <summary>Images from the icons folder of the program; a missing file gives a blank image of the size asked.</summary>
    public class IconsCache
    {
        private Dictionary<string, Image> cache = new Dictionary<string, Image>();

        public Image getIcon(string relPath) { return getIcon(relPath, 16); }

        public Image getIcon(string name, int size)
        {
            string key = name + "/" + size;
            Image img;
            if (!cache.TryGetValue(key, out img))
            {
                string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "icons", name);
                img = File.Exists(file) ? Image.FromFile(file) : new Bitmap(size, size);
                cache[key] = img;
            }
            return img;
        }
    }

    /// <summary>The host's main window. Messages go to the console as well as to a message box.</summary>
    public class GenericArmGUI : Form
    {
        private static GenericArmGUI instance;
        public static IconsCache iconsCache = new IconsCache();
        public bool lastIELinkLocal = true;
        /// <summary>The document selected in the main list.</summary>
        public IGenericArmDocument selectedDocument;
        protected Label statusLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public GenericArmGUI()
        {
            instance = this;
            ClientSize = new Size(360, 80);
            Icon = SystemIcons.Application;
            Controls.Add(statusLabel);
        }

        public static GenericArmGUI getInstance() { return instance; }

        public static Image OKBtnImg { get { return iconsCache.getIcon("ok.png", 16); } }
        public static Image CancelBtnImg { get { return iconsCache.getIcon("cancel.png", 16); } }
        public static Image ToolbarGradientImage { get { return iconsCache.getIcon("toolbar_gradient.png", 16); } }

        public IGenericArmDocument getSelectedDocument() { return selectedDocument; }

        public static void navigate(WebBrowser browser, string url)
        {
            try { browser.Navigate(url); }
            catch (Exception e) { MelveLin.util.ComitaLogger.error("Не удалось открыть " + url + ": " + e.Message); }
        }

        public static string showOpenFileDlg(string title, string filter)
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Title = title, Filter = filter })
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : null;
        }

        public static string showSaveFileDlg(string title, string filter, string defaultName)
        {
            using (SaveFileDialog dlg = new SaveFileDialog { Title = title, Filter = filter, FileName = defaultName })
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : null;
        }

        public static void setListViewColors(ListView list)
        {
            list.BackColor = SystemColors.Window;
            list.ForeColor = SystemColors.WindowText;
        }

        /// <summary>Progress is shown in the main window's caption; percent -1 shows the caption alone.</summary>
        public static void showProgressForm(string caption, int percent)
        {
            instance.statusLabel.Text = percent < 0 ? caption : caption + ": " + percent + "%";
            Application.DoEvents();
        }

        public static void hideProgressForm()
        {
            instance.statusLabel.Text = "";
        }

        private DialogResult show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Console.WriteLine(text);
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public void showMessage(string text) { show(text, "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.Information); }
        public void showWarningMessage(string text) { show(text, "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        public void showErrorMessage(string text, string caption) { show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error); }

        /// <summary>Yes/No question; true when the user answers Yes.</summary>
        public bool showWarningDlg(string text)
        {
            return show(text, "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }
    }

    /// <summary>Picks one certificate of a store from a list.</summary>
    public class SelectCertificateForm : Form
    {
        public X509Certificate2 showSelectSingleDialog(StoreName name, StoreLocation location)
        {
            X509Store store = new X509Store(name, location);
            store.Open(OpenFlags.ReadOnly);
            ListBox list = new ListBox { Dock = DockStyle.Fill };
            foreach (X509Certificate2 c in store.Certificates) list.Items.Add(new MelveLin.util.TextAndValueItem(c.Subject, c.Thumbprint));
            store.Close();
            Button ok = new Button { Text = "Выбрать", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(list);
            Controls.Add(ok);
            Text = "Выбор сертификата";
            if (ShowDialog() != DialogResult.OK || list.SelectedItem == null) return null;
            return MelveLin.util.CryptUtils.getCertFromStore(((MelveLin.util.TextAndValueItem)list.SelectedItem).value, name, location);
        }
    }
}
