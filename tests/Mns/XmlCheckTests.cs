/*
 * Checks MNSFileParserInternal.checkXMLFile against one valid file of the form built by
 * LineCheckTests.XDesc(). Each case edits Template with one string replacement, encodes it and
 * passes the bytes with a path whose file name equals ИдФайл. Single then demands exactly one
 * error with the expected code. A null result means the file passed. Header problems (encoding,
 * unknown КНД, period code) come back as critical FATAL errors, schema and tag-script failures as
 * ERROR with a position, and malformed XML as SYSTEM.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using com.rennefen.mns.formatchecker;
using com.rennefen.mns.xmlchecker;
using MelveLin.mns.checker;
using Xunit;

namespace Tests.Mns
{
    /// <summary>XML files of the sample form (XDesc: lifespan entry 1151001 5.01, its XSD and tag script) through MNSFileParserInternal.checkXMLFile.</summary>
    public class XmlCheckTests
    {
        /// <summary>
        /// Used both as the ИдФайл attribute and as the checked file's name. The two must agree,
        /// which FileIdNotFileName_Error breaks on purpose by passing another name.
        /// </summary>
        const string Name = "NO_PRIMER_7701_7701_7701000000770101001_20240415_0001";
        const string Template =
            "<?xml version=\"1.0\" encoding=\"windows-1251\"?>\r\n" +
            "<Файл ИдФайл=\"" + Name + "\" ВерсПрог=\"TEST 1.0\" ВерсФорм=\"5.01\">\r\n" +
            "  <Документ КНД=\"1151001\" ДатаДок=\"15.04.2024\" Период=\"21\" ОтчетГод=\"2024\" КодНО=\"7701\" НомКорр=\"0\">\r\n" +
            "    <СвНП><НПЮЛ НаимОрг=\"ООО Пример\" ИННЮЛ=\"7701000000\" КПП=\"770101001\"/></СвНП>\r\n" +
            "    <Подписант ПрПодп=\"1\"><ФИО Фамилия=\"Иванов\" Имя=\"Иван\" Отчество=\"Иванович\"/></Подписант>\r\n" +
            "  </Документ>\r\n" +
            "</Файл>\r\n";

        /// <summary>
        /// One parser shared by every test, built from the same format description the line-format
        /// tests use.
        /// </summary>
        static readonly MNSFileParserInternal Parser = new MNSFileParserInternal(LineCheckTests.XDesc());

        /// <summary>
        /// With the defaults it returns the result for the unchanged template encoded in
        /// windows-1251.
        /// </summary>
        static MNSFormatError[] Check(string from = "", string to = "", string encoding = "windows-1251")
        {
            // An empty from skips Replace, which would throw on an empty search string. Replace
            // changes every occurrence, but each string the tests replace occurs once.
            string xml = from.Length == 0 ? Template : Template.Replace(from, to);
            // The bytes are checked in memory. The path only supplies the file name compared with
            // ИдФайл.
            return Parser.checkXMLFile("C:\\in\\" + Name + ".xml", Encoding.GetEncoding(encoding).GetBytes(xml));
        }

        static MNSFormatError Single(MNSFormatError[] errors, string code)
        {
            Assert.NotNull(errors);
            // Every reported error, with code, line:column and message, becomes the failure text,
            // so a wrong count shows what was actually reported.
            string all = string.Join("\n", errors.Select(e => e.getErrorCode() + " " + e.getLineNum() + ":" + e.getColNum() + " " + e.getMessage()));
            Assert.True(errors.Length == 1, all);
            Assert.Equal(code, errors[0].getErrorCode());
            return errors[0];
        }

        [Fact]
        public void ValidFileOnDisk_NoErrors()
        {
            // A fresh directory per run for the overload that reads from disk. The finally block
            // removes it recursively even when the assertion fails.
            string dir = Path.Combine(Path.GetTempPath(), "xmlcheck-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string file = Path.Combine(dir, Name + ".xml");
                File.WriteAllBytes(file, Encoding.GetEncoding(1251).GetBytes(Template));
                Assert.Null(Parser.checkXMLFile(file));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void HeaderReaderReadsASecondFileAnew()
        {
            MNSXMLHeaderReader reader = new MNSXMLHeaderReader(new MNSFormatCache(LineCheckTests.XDesc()));
            Assert.True(reader.parseHeaders(Encoding.GetEncoding(1251).GetBytes(Template)));
            // A second parse with a different surname must report the new signer, so values from
            // the first file must not survive into the second.
            Assert.True(reader.parseHeaders(Encoding.GetEncoding(1251).GetBytes(Template.Replace("Иванов", "Петров"))));
            Assert.StartsWith("Петров", reader.getSignerFIO());
        }

        [Fact]
        public void ValidContent_NoErrors()
        {
            Assert.Null(Check());
        }

        [Theory]
        [InlineData("ИННЮЛ=\"7701000000\"", "ИННЮЛ=\"770100000\"", 4)]
        [InlineData("    <Подписант ПрПодп=\"1\"><ФИО Фамилия=\"Иванов\" Имя=\"Иван\" Отчество=\"Иванович\"/></Подписант>\r\n", "", 5)]
        public void SchemaViolation_ErrorAtItsLine(string from, string to, int line)
        {
            MNSFormatError e = Single(Check(from, to), "ERROR");
            Assert.Equal(line, e.getLineNum());
            Assert.True(e.getColNum() > 0);
        }

        /// <summary>
        /// The UTF-8 case encodes the bytes as UTF-8 too, so only the declared encoding is at
        /// fault. The other cases use an unknown КНД and a period code the form does not allow.
        /// </summary>
        [Theory]
        [InlineData("windows-1251\"?>", "UTF-8\"?>", "UTF-8", "Обнаружена кодировка UTF-8, для XML-документов допускается")]
        [InlineData("КНД=\"1151001\"", "КНД=\"1151999\"", "windows-1251", "Не удалось найти схему для документа КНД 1151999")]
        [InlineData("Период=\"21\"", "Период=\"22\"", "windows-1251", "Код периода [22] не является допустимым для данной формы отчетности. Допустимые коды: ")]
        public void HeaderRuleBroken_FatalMessage(string from, string to, string encoding, string message)
        {
            MNSFormatError e = Single(Check(from, to, encoding), "FATAL");
            Assert.Contains(message, e.getMessage());
            Assert.True(e.isCritical());
        }

        [Fact]
        public void NotWellFormed_ParseStops()
        {
            // Dropping the closing root tag leaves an element open at end of input, which stops
            // parsing with a single SYSTEM error.
            MNSFormatError[] errors = Check("</Файл>", "");
            Assert.StartsWith("Фатальная ошибка разбора XML-файла :", Single(errors, "SYSTEM").getMessage());
        }

        [Fact]
        public void FileIdNotFileName_Error()
        {
            MNSFormatError[] errors = Parser.checkXMLFile("other.xml", Encoding.GetEncoding(1251).GetBytes(Template));
            Assert.Contains("Значение ИдФайл [" + Name + "] должно совпадать с именем файла", Single(errors, "ERROR").getMessage());
        }

        [Fact]
        public void TagScriptConditionFails_ItsMessageAtTheTag()
        {
            MNSFormatError e = Single(Check("ДатаДок=\"15.04.2024\"", "ДатаДок=\"15.04.2023\""), "ERROR");
            Assert.Equal("Дата документа 15.04.2023 раньше отчетного года 2024", e.getMessage());
            Assert.Equal(3, e.getLineNum());
        }
    }
}
