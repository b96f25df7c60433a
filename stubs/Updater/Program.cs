// Stand-in for the external updater CourierUpdater.exe: makes the backups into the backup folder of the program folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace CourierUpdater
{
    public static class Program
    {
        /// <summary>The program's data, left out of the application backup.</summary>
        private static readonly string[] Data = { "backup", "filestore", "inbox", "outbox", "tmp", "courier6.sdf", "courier.log" };

        /// <summary>-backup_app | -backup_filestore | -backup_db FILE | -backup_full: writes backup/backup_&lt;kind&gt;_yy-MM-dd_HH-mm-ss.zip.</summary>
        public static int Main(string[] args)
        {
            string home = AppDomain.CurrentDomain.BaseDirectory;
            string kind;
            List<string> files = new List<string>();
            string mode = args.Length > 0 ? args[0] : "";
            if (mode == "-backup_db" && args.Length > 1)
            {
                kind = "db";
                if (!File.Exists(Path.Combine(home, args[1])))
                {
                    Console.Error.WriteLine("Не найден файл базы данных " + args[1]);
                    return 1;
                }
                files.Add(Path.Combine(home, args[1]));
            }
            else if (mode == "-backup_filestore")
            {
                kind = "filestore";
                if (Directory.Exists(Path.Combine(home, "filestore")))
                    files.AddRange(Directory.GetFiles(Path.Combine(home, "filestore"), "*", SearchOption.AllDirectories));
            }
            else if (mode == "-backup_app" || mode == "-backup_full")
            {
                kind = mode == "-backup_app" ? "application" : "full";
                foreach (string f in Directory.GetFiles(home, "*", SearchOption.AllDirectories))
                {
                    string top = f.Substring(home.Length).TrimStart(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar)[0];
                    if (top != "backup" && (kind == "full" || Array.IndexOf(Data, top) < 0)) files.Add(f);
                }
            }
            else
            {
                Console.Error.WriteLine("CourierUpdater.exe -backup_app | -backup_filestore | -backup_db FILE | -backup_full (FILE in the program folder)");
                return 1;
            }
            string dir = Path.Combine(home, "backup");
            Directory.CreateDirectory(dir);
            string zip = Path.Combine(dir, "backup_" + kind + "_" + DateTime.Now.ToString("yy-MM-dd_HH-mm-ss") + ".zip");
            using (ZipArchive a = new ZipArchive(File.Create(zip), ZipArchiveMode.Create))
                foreach (string f in files)
                    using (Stream src = new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), dst = a.CreateEntry(f.Substring(home.Length).TrimStart(Path.DirectorySeparatorChar).Replace('\\', '/')).Open())
                        src.CopyTo(dst);
            Console.WriteLine(zip);
            return 0;
        }
    }
}
