/*
 * Checks the main header block of a file and passes the collected header values on to the document
 * checker. readMainHeader reads one block from the shared reader and validates its requisites in a
 * fixed order through MNSFormBlockHelper. Each value goes into a new fileHeaderInfo map, each
 * problem goes into the log, and the declared document count is parsed into docNumClaimed.
 * getDocChecker passes whatever map fileHeaderInfo holds when it is called, so it sees header
 * values only after readMainHeader has run.
 */
using System;
using System.Collections.Generic;
using IKVM.Attributes;
using com.rennefen.mns.formatchecker.intf;
using com.rennefen.mns.formatchecker.util;

namespace com.rennefen.mns.formatchecker.v300
{
    public class Alcohol301FileChecker : BasicMNSFileChecker
    {
        [LineNumberTable(new byte[] {
         159, 168, 105
      })]
        public Alcohol301FileChecker(MNSDocByteArrayReader reader, IMNSFormatChecker checker, string majorVersion) : base(reader, checker, majorVersion)
        {
        }

        [LineNumberTable(30)]
        protected internal override GenericMNSFormChecker getDocChecker()
        {
            return new Alcohol301FormChecker(checker, reader, fileHeaderInfo);
        }

        [LineNumberTable(new byte[] {
         159, 176, 107, 108, 140, 149, 114, 102, 114, 114,
         114, 114, 147, 223, 13, 229, 61, 97, 223, 34,
         114, 114, 114, 114, 114
      })]
        [Signature("(Ljava/util/List<Lcom/rennefen/mns/formatchecker/intf/IMNSFormatError;>;)Lcom/rennefen/mns/formatchecker/util/CaseInsensitiveHashMap<Ljava/lang/String;>;")]
        protected internal override CaseInsensitiveHashMap readMainHeader(java.util.List log)
        {
            fileHeaderInfo = new CaseInsensitiveHashMap();
            // Taken before readNextBlock, so the helper uses the block's starting position as the
            // base for its error line numbers.
            int lineNum = reader.getLineNum();
            java.util.List block = reader.readNextBlock();
            MNSFormBlockHelper helper = new MNSFormBlockHelper(block, lineNum, fileHeaderInfo, log, checker);
            helper.readExpectedRequisite("ИдФайл", 0, "I1(35)");
            helper.readExpectedRequisite("ТипИнф", 0, "K(7)");
            helper.readExpectedRequisite("ВерсФорм", 0, "N(4.2)");
            helper.readExpectedRequisite("ИдПол", 0, "K(4)");
            helper.readExpectedRequisite("ВерсПрог", 2, "T(40)");
            // docNum is null when the requisite is missing. Integer.parseInt then throws, so the
            // log gets a second entry for the same requisite.
            string docNum = helper.readExpectedRequisite("КолДок", 0, "N(3)");
            try
            {
                docNumClaimed = java.lang.Integer.parseInt(docNum);
            }
            catch (global::System.Exception e)
            {
                if (global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.Unused) == null)
                {
                    throw;
                }
                // A successful read has already advanced the cursor, so getCurrentLineNum1 yields
                // the same line number the helper used for this requisite.
                log.add(new MNSFormatError("КолДок", "WRONG_VALUE", "Значение КолДок '" + docNum + "' должно быть целым числом >=1", helper.getCurrentLineNum1()));
            }
            helper.readExpectedRequisite("НаимОтпрЮЛ", 0, "T(1000)");
            helper.readExpectedRequisite("ТелОтпр", 1, "T(20)");
            helper.readExpectedRequisite("EmailОтпр", 2, "T(45)");
            helper.readExpectedRequisite("ДолжнОтпр", 2, "T(45)");
            helper.readExpectedRequisite("ФИООтпр", 2, "T2(60),T2(60),T2(60)");
            return fileHeaderInfo;
        }
    }
}
