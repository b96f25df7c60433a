/*
 * Lists the backup files found in the engine's backup directory, works out each file's kind and
 * timestamp from its lowercased name, and shows them newest first with an icon per kind. Files
 * whose names match no known pattern or fail to parse are skipped silently. OnLoad fills
 * backupInfoList, and each row's Tag points at the same BackupInfo object. The delete handler
 * relies on that shared list to tell whether the selected file is the newest of its kind. It then
 * removes both the row and the list entry once the file is gone from disk.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel.Design;
using MelveLin.GUI;
using MelveLin.util;
using Courier.NET.engine;
using System.Globalization;
using Courier.NET.GUI;

namespace CourierPluginMaintaince
{
    public partial class BackupManageForm : Form
    {
        // файлы с резервными копиями
        private List<BackupInfo> backupInfoList = null;
        
        // индексы значков
        protected int dbImg;
        /// <summary>
        /// Indexes into the GUI's shared small-icon list, set in the constructor and copied into
        /// each BackupInfo so its row shows the icon for its kind.
        /// </summary>
        protected int fullImg;
        protected int filestoreImg;
        protected int appImg;

        // Информация о файле с резервной копией
        public class BackupInfo
        {
            /// <summary>
            /// These texts are shown in the first column and also act as the grouping key when the
            /// delete handler looks for the newest backup of a kind.
            /// </summary>
            public const string dbBackup = "База данных";
            public const string fullBackup = "Полная копия";
            public const string filestoreBackup = "Файловое хранилище";
            public const string applicationBackup = "Приложение";

            public DateTime date;
            public string type;
            public long size;
            public string file;
            public int imgIndex;
        }

        public BackupManageForm()
        {
            InitializeComponent();

            // Everything below needs the running application's GUI instance, icon cache and open
            // forms.
            if (DesignMode) return;

            GenericArmGUI.setListViewColors(backupList);

            deleteButton.Image = GenericArmGUI.iconsCache.getIcon("cancel.png", 16);

            // Borrows the icon of the first open form, which is normally the main window.
            if (Application.OpenForms.Count > 0) Icon = Application.OpenForms[0].Icon;

            CourierGUI gui = GenericArmGUI.getInstance() as CourierGUI;
            // Items later set ImageIndex against this shared list, so the four indexes below must
            // come from the same list.
            backupList.SmallImageList = gui.getSmallIconImageList();
            dbImg = gui.getSmallIconIndex("database.png");
            fullImg = gui.getSmallIconIndex("package.png");
            filestoreImg = gui.getSmallIconIndex("folder_tar.png");
            appImg = gui.getSmallIconIndex("exec.png");
        }

        protected override void OnLoad(EventArgs e)
        {
            // With no backup directory the list stays empty and backupInfoList is never created.
            if (!Directory.Exists(CourierEngine.Instance.BackupDirectory)) return;

            String[] files = Directory.GetFiles(CourierEngine.Instance.BackupDirectory);

            backupInfoList = new List<BackupInfo>();

            BackupInfo backupInfo;
            String name;
            FileInfo fileInfo;
            String[] parts;
            String dateString;
            foreach (String file in files)
            {
                // Any exception from a name of an unexpected shape, such as too few '_' parts, no
                // '.', or a date that does not parse, drops just that file.
                try
                {
                    backupInfo = null;

                    name = Path.GetFileName(file).ToLower();
                    fileInfo = new FileInfo(file);

                    if (name.StartsWith("backup"))
                    {
                        backupInfo = new BackupInfo();
                        parts = name.Split('_');
                        // Example: "backup_full_21-03-05_14-30-00.zip" splits into backup, full,
                        // 21-03-05 and 14-30-00.zip. Joining parts 2 and 3 and cutting at the
                        // first '.' gives "21-03-05_14-30-00", which parses as 5 March 2021,
                        // 14:30:00.
                        dateString = parts[2] + "_" + parts[3];
                        dateString = dateString.Substring(0, dateString.IndexOf("."));
                        backupInfo.date = DateTime.ParseExact(dateString, "yy-MM-dd_HH-mm-ss", CultureInfo.InvariantCulture);

                        if (name.StartsWith("backup_full"))
                        {
                            backupInfo.type = BackupInfo.fullBackup;
                            backupInfo.imgIndex = fullImg;
                        }
                        else if (name.StartsWith("backup_application"))
                        {
                            backupInfo.type = BackupInfo.applicationBackup;
                            backupInfo.imgIndex = appImg;
                        }
                        else if (name.StartsWith("backup_db"))
                        {
                            backupInfo.type = BackupInfo.dbBackup;
                            backupInfo.imgIndex = dbImg;
                        }
                        else
                        {
                            // Any other "backup" name is treated as a file-store backup.
                            backupInfo.type = BackupInfo.filestoreBackup;
                            backupInfo.imgIndex = filestoreImg;
                        }
                    }
                    else if (name.StartsWith("courier6_"))
                    {
                        backupInfo = new BackupInfo();
                        backupInfo.type = BackupInfo.dbBackup;
                        backupInfo.imgIndex = dbImg;
                        parts = name.Split('_');

                        // courier6_yy-MM-dd_HH-mm-ss.dump
                        if (parts.Length == 3)
                        {
                            dateString = parts[1] + "_" + parts[2];
                            dateString = dateString.Substring(0, dateString.IndexOf("."));
                            backupInfo.date = DateTime.ParseExact(dateString, "yy-MM-dd_HH-mm-ss", CultureInfo.InvariantCulture);
                        }
                            // courier6_yyMMdd.dump
                        else
                        {
                            // A name with two parts, such as "courier6_210305.dump", has no time
                            // in it, so the file's creation time is used.
                            backupInfo.date = fileInfo.CreationTime;
                        }
                    }
                    else
                    {
                        continue;
                    }

                    backupInfo.size = fileInfo.Length;
                    backupInfo.file = file;

                    backupInfoList.Add(backupInfo);
                }
                catch { }
            }

            // втыким отсортированную информацию в окно
            backupInfoList.Sort(delegate(BackupInfo b1, BackupInfo b2) { return b2.date.CompareTo(b1.date); });
            // The sort compares b2 with b1, so the newest date comes first.
            ListViewItem item;
            foreach (BackupInfo b in backupInfoList)
            {
                // The columns hold type, local date text, size in readable units and the bare file
                // name, matching the four designer columns.
                item = new ListViewItem(new String[] { b.type, b.date.ToString("dd.MM.yyyy HH:mm:ss"), TextUtils.verboseFileSize(b.size), Path.GetFileName(b.file) });
                item.ImageIndex = b.imgIndex;
                item.Tag = b;
                backupList.Items.Add(item);
            }
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected.
            if (backupList.SelectedItems.Count > 0)
            {
                ListViewItem item = backupList.SelectedItems[0];
                BackupInfo backupInfo = item.Tag as BackupInfo;
                
                // проверяем, что это самый свежий бекап этого типа
                BackupInfo maxDateBackup = CollectionUtils.max<BackupInfo>(backupInfoList, b => (b.type == backupInfo.type) ? (IComparable)b.date : null);
                // The selector gives a date only for backups of the selected type and null for the
                // rest, and the match is by reference. Only the newest file of that kind asks for
                // confirmation, and Cancel leaves everything as it was.
                if ((maxDateBackup == backupInfo) && (DialogResult.Cancel == MessageBox.Show("Удалить самую свежую резервную копию этого типа?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))) return;

                try
                {
                    // A file that cannot be deleted is reported and its row stays.
                    File.Delete(backupInfo.file);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The row and the list entry are dropped only after a successful delete, keeping
                // the list in step with the disk for later newest checks.
                backupList.Items.Remove(item);
                backupInfoList.Remove(backupInfo);
            }
        }
    }
}
