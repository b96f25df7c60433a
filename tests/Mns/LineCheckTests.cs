using System;
using System.IO;
using System.Linq;
using System.Text;
using com.rennefen.mns.formatchecker;
using com.rennefen.mns.formatchecker.util;
using MelveLin.mns.checker;
using Xunit;

namespace Tests.Mns
{
    /// <summary>Line-based (CP866, CRLF) files of the sample forms in XDesc (1151001 3.00, alcohol 1152001 3.01) through MNSFileParserInternal.checkMNSFile.</summary>
    public class LineCheckTests
    {
        /// <summary>
        /// One parser serves every test. xUnit runs the tests of one class one after another, so
        /// its last-file info is not overwritten during a test.
        /// </summary>
        static readonly MNSFileParserInternal Parser = new MNSFileParserInternal(XDesc());

        internal static string XDesc()
        {
            // Climbs from the test binaries' folder until a parent holds 003_comrennefenmns. If
            // none does, dir becomes null and the loop throws.
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "003_comrennefenmns")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "003_comrennefenmns", "XDesc");
        }

        // File header: lines 1-6, ### at 7.
        static string[] Header(string ver = "3.00", string docs = "2", string type = "1151001") =>
            new[] { "ИдФайл:NO_1151001_7701_0001", "ТипИнф:" + type, "ВерсФорм:" + ver, "ИдПол:7701", "ВерсПрог:TEST 1.0", "КолДок:" + docs, "###" };

        /// <summary>
        /// Two data blocks: КБК and ОКАТО, then ###, then the rate and the sum.
        /// </summary>
        static readonly string[] Data = { "КБК:18210000000000000000", "ОКАТО:45000000000", "###", "Ставка:18", "Сумма:100.00" };

        // Form: header block of 8 lines + ###, then the data blocks, then @@@ (a 3.00 form of Data spans 15 lines).
        static string[] Form(string knd = "1151001", string[] data = null, string type = "3", string end = "@@@") =>
            new[] { "КНД:" + knd, "ВерФОтч:3.00", "ОтчГод:2009", "ПерОтч:1", "ТипПер:" + type, "ИНН:7701000000", "КПП:770101001", "НаимОрг:ООО Пример", "###" }
                .Concat(data ?? Data).Concat(end == null ? new string[0] : new[] { end }).ToArray();

        /// <summary>
        /// A complete alcohol 3.01 file: a file header with sender fields ending at ###, then a
        /// seven-line form header with ###, one data block, @@@ and ===.
        /// </summary>
        static readonly string[] Alcohol =
        {
            "ИдФайл:ALC_7701_0001", "ТипИнф:1152001", "ВерсФорм:3.01", "ИдПол:7701", "ВерсПрог:TEST 1.0", "КолДок:1", "НаимОтпрЮЛ:ООО Пример", "ТелОтпр:",
            "EmailОтпр:a@b.ru", "ДолжнОтпр:Директор", "ФИООтпр:Иванов,Иван,Иванович", "###",
            "КНД:1152001", "ВерФОтч:3.01", "ОтчГод:2009", "ПерОтч:1", "ТипПер:3", "ИНН:7701000000", "КПП:770101001", "###",
            "КБК:18210000000000000000", "ОКАТО:45000000000", "Объем:10.5", "Сумма:100.00", "@@@", "==="
        };

        /// <summary>
        /// Every line gets CRLF, the last one included, because the checker requires a file to end
        /// with it.
        /// </summary>
        static byte[] Bytes(params string[][] parts) => Encoding.GetEncoding(866).GetBytes(string.Concat(parts.SelectMany(p => p).Select(l => l + "\r\n")));

        /// <summary>
        /// Checks bytes in memory, so no file is written.
        /// </summary>
        static MNSFormatError[] Check(params string[][] parts) => Parser.checkMNSFile(Bytes(parts));

        /// <summary>
        /// A null array from checkMNSFile means no errors. Otherwise each error is printed as code,
        /// requisite, line and message for use as assertion text.
        /// </summary>
        static string Dump(MNSFormatError[] errors) => errors == null ? "no errors" : string.Join("\n", errors.Select(e => e.getErrorCode() + " " + e.getReqName() + " " + e.getLineNum() + ": " + e.getMessage()));

        static MNSFormatError Single(MNSFormatError[] errors, string code, int line)
        {
            // Exactly one error is expected, and the dump of all errors is shown if not.
            Assert.True(errors != null && errors.Length == 1, Dump(errors));
            Assert.Equal(code, errors[0].getErrorCode());
            Assert.Equal(line, errors[0].getLineNum());
            return errors[0];
        }

        [Fact]
        public void ValidFile300WithTwoFormsOnDisk_NoErrorsAndHeaderInfo()
        {
            string file = Path.Combine(Path.GetTempPath(), "LineCheck300.txt");
            // the second form repeats its chapter "Раздел 1" and has a conditional requisite whose condition holds
            File.WriteAllBytes(file, Bytes(Header(), Form(), Form(data: Data.Concat(new[] { "###", "КБК:18210000000000000001", "ОКАТО:45000000000", "###", "Ставка:10", "Льгота:1", "СуммаЛьгот:5.00", "Сумма:50.00" }).ToArray()), new[] { "===" }));
            MNSFormatError[] errors = Parser.checkMNSFile(file);
            Assert.True(errors == null, Dump(errors));
            Assert.Equal("3.00", Parser.getLastFileHeaderInfo().get("ВерсФорм"));
            // Header keys are looked up regardless of case, since this key is written in lower
            // case.
            Assert.Equal("NO_1151001_7701_0001", Parser.getLastFileHeaderInfo().get("идфайл"));
            // The two forms give two payers.
            Assert.Equal(2, Parser.getLastMNSFileInfo().getPayers().size());
        }

        [Fact]
        public void ValidAlcohol301_NoErrors()
        {
            MNSFormatError[] errors = Parser.checkMNSFile(Bytes(Alcohol));
            Assert.True(errors == null, Dump(errors));
            Assert.Equal("ООО Пример", Parser.getLastFileHeaderInfo().get("НаимОтпрЮЛ"));
        }

        [Theory]
        [InlineData("noEnd", "WRONG_STRUCT", 37, "Неожиданный конец файла: ожидался маркер ===")]
        [InlineData("docCount", "WRONG_STRUCT", 39, "Количество документов, заявленное в КолДок (3), не совпадает с найденным: 2")]
        [InlineData("version", "", 1, "Версия формата (реквизит ВерсФорм) '4.10' не поддерживается")]
        [InlineData("alcoholVersion", "", 2, "Версия формата (реквизит ВерсФорм) '3.00' для акцизов на алкоголь не поддерживается")]
        [InlineData("empty", "", 0, "Предположительно, файл пуст")]
        [InlineData("noIdFile", "", 1, "Файл не начинается с реквизита ИдФайл")]
        [InlineData("noCrLf", "WRONG_STRUCT", 38, "Файлы формата МНС должны завершаться символами перевода строки <CR><LF>.")]
        [InlineData("tail", "WRONG_STRUCT", 39, "Ожидался конец файла, вместо этого обнаружена строка: 'x'")]
        public void FileStructureErrors(string kind, string code, int line, string message)
        {
            byte[] bytes;
            switch (kind)
            {
                case "noEnd": bytes = Bytes(Header(), Form(), Form()); break;
                case "docCount": bytes = Bytes(Header(docs: "3"), Form(), Form(), new[] { "===" }); break;
                case "version": bytes = Bytes(Header(ver: "4.10"), Form(), new[] { "===" }); break;
                case "alcoholVersion": bytes = Bytes(Header(type: "1152001"), Form(), new[] { "===" }); break;
                case "empty": bytes = new byte[0]; break;
                case "noIdFile": bytes = Bytes(Header().Skip(1).ToArray(), Form(), new[] { "===" }); break;
                case "noCrLf": bytes = Bytes(Header(), Form(), Form()).Concat(Encoding.ASCII.GetBytes("===")).ToArray(); break;
                default: bytes = Bytes(Header(), Form(), Form(), new[] { "===", "x" }); break;
            }
            MNSFormatError err = Single(Parser.checkMNSFile(bytes), code, line);
            // Only the start is compared, because the message may continue after it.
            Assert.StartsWith(message, err.getMessage());
        }

        [Fact]
        public void FormWithoutDescription_CriticalErrorAndNextFormStillChecked()
        {
            MNSFormatError[] errors = Check(Header(), Form("1151999"), Form(data: new[] { "КБК:18210000000000000000", "ОКАТО:45000000000", "###", "Ставка:18", "Сумма:100.001" }), new[] { "===" });
            Assert.True(errors.Length == 2, Dump(errors));
            Assert.Equal("ERROR", errors[0].getErrorCode());
            Assert.True(errors[0].isCritical());
            Assert.Contains("КНД 1151999 версии 3.00", errors[0].getMessage());
            Assert.Equal("Сумма", errors[1].getReqName());
            Assert.Equal(36, errors[1].getLineNum());
        }

        [Fact]
        public void BlockOutOfOrder_SequenceError()
        {
            MNSFormatError[] errors = Check(Header(docs: "1"), Form(data: new[] { "Ставка:18", "Сумма:100.00", "###", "КБК:18210000000000000000", "ОКАТО:45000000000" }), new[] { "===" });
            Assert.True(errors.Length == 2, Dump(errors));
            Assert.Equal(16, errors[0].getLineNum());
            Assert.StartsWith("Блок №2 раздела \"Раздел 1. Сумма налога\" не может располагаться после блока №1 раздела \"Заголовок формы\".", errors[0].getMessage());
            Assert.Equal("Неожиданный конец формы, часть обязательных разделов отсутствует.", errors[1].getMessage());
        }

        [Theory]
        [InlineData("Ставка:18|Сумма:100.001", "WRONG_VALUE", "Сумма", 21, "Ошибка в значении реквизита Сумма: значение '100.001' не соответствует маске N(15.2)")]
        [InlineData("Ставка:19|Сумма:100.00", "WRONG_VALUE", "Ставка", 20, "Ошибка в значении реквизита Ставка: значение '19' отсутствует в справочнике Ставки")]
        [InlineData("Ставка:18", "WRONG_STRUCT", "Сумма", 21, "Неожиданный конец блока, ожидался реквизит Сумма")]
        [InlineData("Сумма:100.00", "NO_REQ", "Ставка", 20, "Пропущен реквизит Ставка")]
        [InlineData("Ставка:18|Льгота:1|Сумма:100.00", "NO_REQ", "СуммаЛьгот", 22, "Пропущен реквизит СуммаЛьгот")]
        [InlineData("Ставка:18|Сумма:100.00|Лишний:1", "WRONG_STRUCT", "", 22, "Лишняя строка в блоке: 'Лишний:1'")]
        [InlineData("Ставка:18|Льгота:1|СуммаЛьгот:200.00|Сумма:100.00", "WRONG_STRUCT", "", 7, "Сумма льготы больше суммы налога")]
        public void RequisiteErrors(string block, string code, string req, int line, string message)
        {
            MNSFormatError err = Single(Check(Header(docs: "1"), Form(data: new[] { "КБК:18210000000000000000", "ОКАТО:45000000000", "###" }.Concat(block.Split('|')).ToArray()), new[] { "===" }), code, line);
            Assert.Equal(req, err.getReqName());
            Assert.Equal(message, err.getMessage());
        }

        [Fact]
        public void ComplexScriptError_And_PeriodNotAllowed()
        {
            // Changing Сумма to 0 and ТипПер to 6 gives two errors: a header error whose message
            // carries [31], and the script rule on the excise sum.
            string[] file = Alcohol.Select(l => l == "Сумма:100.00" ? "Сумма:0" : l == "ТипПер:3" ? "ТипПер:6" : l).ToArray();
            MNSFormatError[] errors = Parser.checkMNSFile(Bytes(file));
            Assert.True(errors.Length == 2, Dump(errors));
            Assert.Equal("WRONG_HEADER", errors[0].getErrorCode());
            Assert.Contains("[31]", errors[0].getMessage());
            Assert.Equal("SCRIPT_ERROR", errors[1].getErrorCode());
            Assert.Equal("Сумма акциза должна быть больше нуля", errors[1].getMessage());
        }

        [Fact]
        public void HalfYearPeriodsReadAsFirstAndSecond()
        {
            // With period type 6, codes 01 and 02 read as the first and the second half-year.
            Assert.Equal("1-е п/г 2009г.", MNSPeriodHelper.getReadablePeriod("01", "6", "2009"));
            Assert.Equal("2-е п/г 2009г.", MNSPeriodHelper.getReadablePeriod("02", "6", "2009"));
        }

        [Fact]
        public void CheckerAskedForLifespanLoadsItAtOnce()
        {
            string empty = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "xdesc-" + Guid.NewGuid().ToString("N"))).FullName;
            // With its last flag set, the checker already fails inside the constructor when the
            // folder holds no descriptions.
            Assert.Throws<InvalidFormatException>(() => new MNSFormatChecker(empty, false, false, true));
        }

        [Fact]
        public void FormWithoutEndMarker_NextFormStartsAtItsHeader()
        {
            // The first form ends with ### and no @@@, yet the next КНД line must still start a
            // new form, giving two payers.
            MNSFormatError[] errors = Check(Header(), Form(data: Data.Concat(new[] { "###" }).ToArray(), end: null), Form(), new[] { "===" });
            Assert.True(errors == null, Dump(errors));
            Assert.Equal(2, Parser.getLastMNSFileInfo().getPayers().size());
        }

        [Theory]
        [InlineData("N(3)", "1a", false)]
        [InlineData("K(7)", "115200", false)]
        [InlineData("I1(35)", "NO_1.2-3", true)]
        [InlineData("I1(35)", "NO 1", false)]
        [InlineData("T(3)", "", false)]
        [InlineData("T2(60),T2(60),T2(60)", "-", true)]
        [InlineData("T2(60),T2(60),T2(60)", "a,b,c,d", false)]
        public void Masks(string mask, string value, bool valid)
        {
            // Each case builds a fresh cache, and checkValue returns null for a valid value.
            // Letters under N(3), six digits under K(7), a space under I1(35), an empty value
            // under T(3), and four comma parts against a three-part mask all fail.
            Assert.Equal(valid, new MNSFormatCache(XDesc()).getCheckerForMask(mask).checkValue(value) == null);
        }
    }
}
