/*
 * Command-line checker that chooses the XML check or the line-format check of
 * MNSFileParserInternal by the file extension and prints each error found. For line-format files
 * it also prints the header fields and the forms read from the last checked file. The exit code is
 * 2 for wrong arguments, 1 when the error array is not null, and 0 otherwise.
 */
using System;
using MelveLin.mns.checker;
using com.rennefen.mns.formatchecker;
using com.rennefen.mns.formatchecker.doc;

namespace MnsCheck
{
    /// <summary>MnsCheck.exe XDESC_FOLDER FILE: проверяет файл отчетности формата ФНС (строчный или .xml) и печатает ошибки.</summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("Использование: MnsCheck.exe XDESC_FOLDER FILE");
                return 2;
            }
            MNSFileParserInternal parser = new MNSFileParserInternal(args[0]);
            // Only a case-insensitive .xml ending selects the XML check; every other name goes to
            // the line-format check.
            bool xml = args[1].EndsWith(".xml", StringComparison.OrdinalIgnoreCase);
            MNSFormatError[] errors = xml ? parser.checkXMLFile(args[1]) : parser.checkMNSFile(args[1]);
            // Only a null array counts as no errors here; a non-null array, even an empty one,
            // gives exit code 1.
            if (errors == null)
                Console.WriteLine("Ошибок не найдено");
            else
                foreach (MNSFormatError e in errors)
                    Console.WriteLine("[" + e.getErrorCode() + "] " + (e.getReqName().Length > 0 ? e.getReqName() + ", " : "") + "строка " + e.getLineNum() + (e.getColNum() > 0 ? ", колонка " + e.getColNum() : "") + ": " + e.getMessage());
            // Header info is asked for only after a line-format check, and it is printed even when
            // errors were found, as long as the parser returns it.
            java.util.Map header = xml ? null : parser.getLastFileHeaderInfo();
            if (header != null)
            {
                Console.WriteLine("Заголовок файла:");
                java.util.Iterator it = header.keySet().iterator();
                while (it.hasNext())
                {
                    object key = it.next();
                    Console.WriteLine("  " + key + ": " + header.get(key));
                }
                java.util.Iterator payers = parser.getLastMNSFileInfo().getPayers().iterator();
                while (payers.hasNext())
                {
                    SimpleMNSPayer p = (SimpleMNSPayer)payers.next();
                    // Null entries in the payer list are skipped.
                    if (p != null)
                        Console.WriteLine("Форма КНД " + p.getKnd() + " версии " + p.getVersion() + ": ИНН " + p.getInn() + ", КПП " + p.getKpp() + ", период " + com.rennefen.mns.formatchecker.util.MNSPeriodHelper.getReadablePeriod(p.getPeriodCode(), p.getPeriodType(), p.getPeriodYear()));
                }
            }
            return errors == null ? 0 : 1;
        }
    }
}
