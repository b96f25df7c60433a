/*
 * Drives the backup plug-in through the host and checks the results. Each test rebuilds the backup
 * folder with named placeholder files and runs the plug-in with a command and form handlers. It
 * then checks what the list showed, which dialogs were raised and which files remain on disk. The
 * MANAGE tests read and act on the backupList view, matching rows by the file name in its fourth
 * column. The DB test checks that a backup starts only after a yes answer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests.Maint
{
    /// <summary>
    /// Shares the xUnit collection with the other host tests, so none of them run in parallel over
    /// the same store.
    /// </summary>
    [Collection("CourierHost")]
    public class BackupTests
    {
        /// <summary>
        /// Resets the store first, so files from an earlier test are gone. Each given name becomes
        /// a one-character file.
        /// </summary>
        static string Backups(params string[] files)
        {
            MaintHost.Reset();
            string dir = Path.Combine(MaintHost.Dir, "backup");
            Directory.CreateDirectory(dir);
            foreach (string f in files) File.WriteAllText(Path.Combine(dir, f), "x");
            return dir;
        }

        static void Select(Form f, string file)
        {
            // Selects the row whose fourth column holds the file name and deselects every other
            // row, so the next toolbar click acts on exactly that backup.
            foreach (ListViewItem i in MaintHost.Ctl<ListView>(f, "backupList").Items) i.Selected = i.SubItems[3].Text == file;
        }

        [Fact]
        public void ManageListsBackupsNewestFirst()
        {
            // Only three of these names are expected in the list; the zip with no stamp and the
            // text file are left out.
            Backups("backup_db_21-03-05_14-30-00.zip", "backup_other_20-02-02_08-00-00.zip", "backup_full_bad.zip",
                "courier6_24-06-07_11-12-13.dump", "notes.txt");
            List<string> rows = new List<string>();
            MaintHost.Run(new[] { "action", "BackupPlugin", "MANAGE" }, f =>
            {
                foreach (ListViewItem i in MaintHost.Ctl<ListView>(f, "backupList").Items)
                    rows.Add(i.SubItems[0].Text + "|" + i.SubItems[1].Text + "|" + i.SubItems[3].Text);
                f.Close();
            });
            // The stamp in each name is read as yy-MM-dd_HH-mm-ss, so 21-03-05_14-30-00 shows as
            // 05.03.2021 14:30:00. The .dump file and the db zip both count as database backups,
            // and rows run newest first.
            Assert.Equal(new[] {
                "База данных|07.06.2024 11:12:13|courier6_24-06-07_11-12-13.dump",
                "База данных|05.03.2021 14:30:00|backup_db_21-03-05_14-30-00.zip",
                "Файловое хранилище|02.02.2020 08:00:00|backup_other_20-02-02_08-00-00.zip" }, rows);
        }

        [Fact]
        public void DeleteAsksOnlyForTheNewestOfItsType()
        {
            string dir = Backups("backup_db_21-03-05_14-30-00.zip", "courier6_24-06-07_11-12-13.dump");
            List<string> asked = new List<string>();
            MaintHost.Run(new[] { "action", "BackupPlugin", "MANAGE" }, f =>
            {
                ToolStripItem delete = MaintHost.Ctl<ToolStrip>(f, "toolStrip1").Items["deleteButton"];
                // The older database backup is deleted without a question.
                Select(f, "backup_db_21-03-05_14-30-00.zip");
                delete.PerformClick();
                // The .dump is the newest database backup, so deleting it asks first, and the
                // Cancel answer keeps it.
                Select(f, "courier6_24-06-07_11-12-13.dump");
                delete.PerformClick();
                f.Close();
            }, MaintHost.Answer("Cancel", asked));
            Assert.Equal(new[] { "courier6_24-06-07_11-12-13.dump" }, Array.ConvertAll(Directory.GetFiles(dir), Path.GetFileName));
            Assert.Contains(":Удалить самую свежую резервную копию этого типа?", asked);
        }

        [Fact]
        public void BackupAsksFirstThenStartsTheUpdater()
        {
            string dir = Backups();
            List<string> asked = new List<string>();
            Assert.Contains("Не выполнено", MaintHost.Run(new[] { "action", "BackupPlugin", "DB" }, MaintHost.Answer("No", asked)));
            Assert.Empty(Directory.GetFiles(dir));
            Assert.Contains("Выполнено", MaintHost.Run(new[] { "action", "BackupPlugin", "DB" }, MaintHost.Answer("Yes", asked)));
            // The backup file appears after Run has returned, so the folder is polled up to 100
            // times every 200 ms, twenty seconds in all.
            for (int i = 0; i < 100 && Directory.GetFiles(dir).Length == 0; i++) Thread.Sleep(200);
            Assert.Matches(@"^backup_db_\d\d-\d\d-\d\d_\d\d-\d\d-\d\d\.zip$", Path.GetFileName(Directory.GetFiles(dir)[0]));
            Assert.Contains("Предупреждение:Перед проведением резервного копирования основная программа будет закрыта. Продолжить?", asked);
        }
    }
}
