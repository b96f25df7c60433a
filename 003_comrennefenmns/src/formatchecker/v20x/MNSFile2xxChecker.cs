/*
 * Checks the file header for line formats 2.00 and 2.01. It reads the first block through
 * MNSFormBlockHelper in a fixed requisite order, stores the values in a new fileHeaderInfo map and
 * parses КолДок into docNumClaimed. getDocChecker hands the current fileHeaderInfo and the shared
 * reader to each new form checker, so forms created after readMainHeader see these header values.
 */
using com.rennefen.mns.formatchecker.intf;
using com.rennefen.mns.formatchecker.util;

namespace com.rennefen.mns.formatchecker.v20x
{
    /// <summary>Чекер файла форматов 2.00/2.01: заголовок файла, затем формы (MNSForm2xxChecker).</summary>
    public class MNSFile2xxChecker : BasicMNSFileChecker
    {
        public MNSFile2xxChecker(MNSDocByteArrayReader reader, IMNSFormatChecker checker, string majorVersion) : base(reader, checker, majorVersion)
        {
        }

        protected internal override GenericMNSFormChecker getDocChecker()
        {
            return new MNSForm2xxChecker(checker, reader, fileHeaderInfo);
        }

        [IKVM.Attributes.Signature("(Ljava/util/List<Lcom/rennefen/mns/formatchecker/intf/IMNSFormatError;>;)Lcom/rennefen/mns/formatchecker/util/CaseInsensitiveHashMap<Ljava/lang/String;>;")]
        protected internal override CaseInsensitiveHashMap readMainHeader(java.util.List log)
        {
            fileHeaderInfo = new CaseInsensitiveHashMap();
            // The line number is taken before the block is read, because the helper counts the
            // block's lines from this base.
            int lineNum = reader.getLineNum();
            MNSFormBlockHelper helper = new MNSFormBlockHelper(reader.readNextBlock(), lineNum, fileHeaderInfo, log, checker);
            helper.readExpectedRequisite("ИдФайл", 0, "I1(35)");
            helper.readExpectedRequisite("ТипИнф", 0, "K(7)");
            helper.readExpectedRequisite("ВерсФорм", 0, "N(4.2)");
            helper.readExpectedRequisite("ИдПол", 0, "K(4)");
            // Type 2 means ВерсПрог may be absent; the other header requisites are type 0.
            helper.readExpectedRequisite("ВерсПрог", 2, "T(40)");
            string docNum = helper.readExpectedRequisite("КолДок", 0, "N(3)");
            try
            {
                // For example, '12' gives 12; text such as '1A', or a null value, makes parseInt
                // throw, which leads to the catch below.
                docNumClaimed = java.lang.Integer.parseInt(docNum);
            }
            catch (System.Exception e)
            {
                // Only exceptions that map to java.lang.Exception are logged; anything else is
                // rethrown unchanged.
                if (IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, IKVM.Runtime.ByteCodeHelper.MapFlags.Unused) == null)
                    throw;
                // The error is placed at the helper's current line after КолДок was read, and
                // checking continues with docNumClaimed left unchanged.
                log.add(new MNSFormatError("КолДок", "WRONG_VALUE", "Значение КолДок '" + docNum + "' должно быть целым числом >=1", helper.getCurrentLineNum1()));
            }
            return fileHeaderInfo;
        }
    }
}
