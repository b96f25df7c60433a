/*
 * Tests the maintenance plug-in's parsing helpers directly, without the host: the old program's
 * account list reader, the distinguished-name splitter and the certificate reader. WriteCp1251
 * gives every file its own new temporary folder, so files written by different tests never
 * collide. The Cert bytes are shared with the lanlenor registration test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using CourierPluginMaintaince;
using CourierPluginMaintaince.LANLENOR;
using Xunit;

namespace Tests.Maint
{
    public class RulesTests
    {
        /// <summary>Self-signed test certificate (DER): O=ООО Ромашка, плюс; OU=Бухгалтер; CN=Иванов Иван; E=ivanov@example.ru; 3650 days.</summary>
        public static readonly byte[] Cert = Convert.FromBase64String(
            "MIICljCCAf8CFFWFkAJcaVu27YdNhMQght3G8u9iMA0GCSqGSIb3DQEBCwUAMIGJMSgwJgYDVQQKDB/QntCe0J4g0KDQvtC80LDR" +
            "iNC60LAsINC/0LvRjtGBMRswGQYDVQQLDBLQkdGD0YXQs9Cw0LvRgtC10YAxHjAcBgNVBAMMFdCY0LLQsNC90L7QsiDQmNCy0LDQ" +
            "vTEgMB4GCSqGSIb3DQEJARYRaXZhbm92QGV4YW1wbGUucnUwHhcNMjYxMjEzMTY0ODIxWhcNMzYxMjEwMTY0ODIxWjCBiTEoMCYG" +
            "A1UECgwf0J7QntCeINCg0L7QvNCw0YjQutCwLCDQv9C70Y7RgTEbMBkGA1UECwwS0JHRg9GF0LPQsNC70YLQtdGAMR4wHAYDVQQD" +
            "DBXQmNCy0LDQvdC+0LIg0JjQstCw0L0xIDAeBgkqhkiG9w0BCQEWEWl2YW5vdkBleGFtcGxlLnJ1MIGfMA0GCSqGSIb3DQEBAQUA" +
            "A4GNADCBiQKBgQC/BEEliMk8FyJYr/zA/CurLOCUoakOQE6Vk2NQg492tsT1XkrMLV3qva0tBpU9KNxcOTurDu1pEQu1gb/BBTiT" +
            "7e58wzBGrbthgwFLLomqKEhmRsyofHa+pE23esk9QUO30Qqo/hIMir5IoQ22CPMVYaEM6Zm4fw0BfSVP5Lw8BwIDAQABMA0GCSqG" +
            "SIb3DQEBCwUAA4GBAEL5Fgf5b4nlQ3hZz5B6FesjceZnw4ETwQ1QrUi8pjDGz1I6onxw0SpgnJcUjdvQ8TjOWyrao8m2l1W03O7J" +
            "S+OF+XA4QI6m6rGXMuzgCiL9THs/2y19ZdZsDMtXFXwASgbFGGtFgz3tqJPd67mVoIYEHcxjT4voAfnAm/4RvTCy");

        /// <summary>
        /// Writes in code page 1251 into a folder named with a new GUID, so two calls never share a
        /// folder.
        /// </summary>
        public static string WriteCp1251(string name, string text)
        {
            string file = Path.Combine(Path.GetTempPath(), "maint-" + Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text, Encoding.GetEncoding(1251));
            return file;
        }

        [Fact]
        public void ReadFileAccountsTakesOnlyTheAccountsSection()
        {
            // The section name is matched regardless of case, and only lines between [ACCOUNTS]
            // and the next header count. The line without = is skipped, and A=B=C splits at the
            // first = into A and B=C.
            string ini = WriteCp1251("accounts.ini", "[main]\r\nx=1\r\n[ACCOUNTS]\r\n7701234567_1=ООО Ромашка\r\nA=B=C\r\nno entry\r\n[other]\r\ny=2\r\n");
            List<Account> accounts = Account.ReadFileAccounts(ini);
            Assert.Equal(new[] { "7701234567_1:ООО Ромашка", "A:B=C" }, accounts.ConvertAll(a => a.Code + ":" + a.Name));
            Assert.Throws<FileNotFoundException>(() => Account.ReadFileAccounts(ini + ".missing"));
        }

        [Fact]
        public void ParseSplitsOnlyOutsideQuotes()
        {
            // The entry with an empty key and the one with an empty value are both dropped. Commas
            // inside quotes do not split, and doubled quotes collapse to one.
            Dictionary<string, string> dn = ASN1Parser.parse("=X, E=ivanov@example.ru, CN=\"Иванов, Иван\", O=\"ООО \"\"Ромашка, плюс\"\"\", OU=");
            Assert.Equal(3, dn.Count);
            Assert.Equal("ivanov@example.ru", dn["E"]);
            Assert.Equal("Иванов, Иван", dn["CN"]);
            Assert.Equal("ООО \"Ромашка, плюс\"", dn["O"]);
            // A repeated key is rejected with an exception of exactly type Exception.
            Assert.Throws<Exception>(() => ASN1Parser.parse("CN=A, CN=B"));
        }

        [Fact]
        public void TaxAbnCertReadsTheSubject()
        {
            // The subject maps O to Company, OU to Position, CN to FIO and E to Email.
            TaxAbnCert cert = new TaxAbnCert(Cert, true, 2, "stamp");
            Assert.Equal("Иванов Иван", cert.FIO);
            Assert.Equal("ivanov@example.ru", cert.Email);
            Assert.Equal("ООО Ромашка, плюс", cert.Company);
            Assert.Equal("Бухгалтер", cert.Position);
            Assert.Equal(TimeSpan.FromDays(3650), cert.NotAfter - cert.NotBefore);
            // Thumb is the SHA-1 of the DER bytes as uppercase hex with no separators.
            Assert.Equal(BitConverter.ToString(SHA1.Create().ComputeHash(Cert)).Replace("-", ""), cert.Thumb);
            // Bytes that are not a certificate make the constructor throw.
            Assert.ThrowsAny<Exception>(() => new TaxAbnCert(new byte[] { 1, 2, 3 }, false, 0, null));
        }
    }
}
