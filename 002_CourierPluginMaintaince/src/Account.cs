/*
 * Locates and reads the account list of an installed workstation application. getArmNPINIFilePath
 * resolves the path of accounts.ini, first from an install directory in the local machine registry
 * and then from a default folder under Program Files. ReadFileAccounts decodes that file as
 * Windows-1251 and turns each key=value line of its [accounts] section into an Account, with the
 * key as code and the value as name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MelveLin.util;
using System.IO;
using Microsoft.Win32;

namespace CourierPluginMaintaince
{
    public class Account
    {
        /// <summary>
        /// Import starts false and TaxCode stays null; ReadFileAccounts only calls this
        /// constructor, so its accounts never carry a tax code.
        /// </summary>
        public Account(String code, String name)
        {
            import = false;
            Code = code;
            Name = name;
        }

        private Boolean import;
        /// <summary>
        /// Импорт
        /// </summary>
        public Boolean Import
        {
            get { return import; }
            set { import = value; }
        }

        private String code;
        /// <summary>
        /// Код абонента
        /// </summary>
        public String Code
        {
            get { return code; }
            set { code = value; }
        }

        private String name;
        /// <summary>
        /// Наименование абонента
        /// </summary>
        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        private String taxCode;
        /// <summary>
        /// ИНН
        /// </summary>
        public String TaxCode
        {
            get { return taxCode; }
            set { taxCode = value; }
        }

        /// <summary>
        /// Получить путь к файлу конфигурации АРМ НП
        /// </summary>
        /// <returns></returns>
        public static String getArmNPINIFilePath(Boolean gnivcMode)
        {         
            // получить из реестра каталог установки
            String keyPath = (gnivcMode ? @"Software\ГНИВЦ\ГНИВЦ Курьер\InstallDir" : @"Software\Комита\АРМ НП Комита Экспресс\InstallDir");

            // Base of the fallback folder; if the ProgramFiles variable is unset or empty, a fixed
            // C: path is used instead.
            String progDir = Environment.GetEnvironmentVariable("ProgramFiles");
            if (String.IsNullOrEmpty(progDir))
                progDir = @"c:\Program Files";
            String progDirGnivc = (gnivcMode ? progDir + @"\ГНИВЦ\ГНИВЦ-Курьер" : progDir + @"\Comita\NPExpress");

            String INIFilePath = "";
            Char dsep = Path.DirectorySeparatorChar;
            try
            {
                // Any failure here, such as a missing key (OpenSubKey then returns null) or a
                // missing default value, is swallowed by the empty catch so the Program Files
                // fallback below is tried.
                using (RegistryKey car_reg = Registry.LocalMachine.OpenSubKey(keyPath, false))
                    INIFilePath = car_reg.GetValue("").ToString();
                // Add missing SLASH fix
                if (!INIFilePath.EndsWith(dsep.ToString()))
                    INIFilePath += dsep;
                INIFilePath += "accounts.ini";
                // The registry-derived path is returned only if the file really exists there;
                // otherwise control falls through to the fallback.
                if (File.Exists(INIFilePath))
                    return INIFilePath;
            }
            catch (Exception)
            {
            }
            INIFilePath = progDirGnivc + dsep + "accounts.ini";
            if (File.Exists(INIFilePath))
                return INIFilePath;
            // An empty string, not null or an exception, signals that accounts.ini was found in
            // neither place.
            return "";
        }

        public static List<Account> ReadFileAccounts(String path)
        {
            if (!File.Exists(path))
                throw new FileNotFoundException("Не найден файл конфигурации АРМ НП!", path);

            String[] fileData = File.ReadAllLines(path, Encoding.GetEncoding(1251));
            List<Account> accounts = new List<Account>();

            bool findInSection = false;
            foreach (String line in fileData)
            {
                // Once inside the section, the next bracketed header ends the scan, so later
                // sections are never read.
                if ((line.StartsWith("[") && line.EndsWith("]")) && findInSection)
                {
                    break;
                }
                if (findInSection)
                {
                    if (line.Contains("="))
                    {
                        // Splits on the first '=' only, so "A=B=C" gives code "A", name "B=C".
                        String[] keyAndValue = line.Split(new char[] { '=' }, 2);
                        accounts.Add(new Account(keyAndValue[0], keyAndValue[1]));
                    }
                }
                // Checked after the parsing branch so the header line itself is not parsed as an
                // entry; the match ignores case, but the line must be exactly the header with no
                // surrounding spaces.
                if (line.ToLower().Equals("[accounts]"))
                    findInSection = true;
            }

            return accounts;
        }
    }
}
