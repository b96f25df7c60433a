using com.rennefen.mns.formatchecker.doc;
using com.rennefen.mns.formatchecker.intf;
using com.rennefen.mns.formatchecker.util;

namespace com.rennefen.mns.formatchecker.v20x
{
    /// <summary>
    /// Чекер формы строчного формата: первый блок формы - ее заголовок (КНД, ВерФОтч, ОтчГод, ПерОтч,
    /// ТипПер, ИНН, КПП), форма кончается строкой @@@ или началом заголовка следующей формы.
    /// </summary>
    public class MNSForm2xxChecker : GenericMNSFormChecker
    {
        public MNSForm2xxChecker(IMNSFormatChecker checker, MNSDocByteArrayReader reader, CaseInsensitiveHashMap fileHeaderInfo) : base(checker, reader, fileHeaderInfo)
        {
        }

        public override SimpleMNSPayer getPayerInfo()
        {
            return new SimpleMNSPayer(getReqValue("ИНН"), getReqValue("КПП"), knd, version, getReqValue("ПерОтч"), getReqValue("ТипПер"), getReqValue("ОтчГод"));
        }

        /// <summary>Период формы (ПерОтч, ТипПер, ОтчГод) должен быть допустим для формы и попадать в срок действия ее формата.</summary>
        protected internal override void checkFormPeriod(IMNSDocSchema schema)
        {
            string periodCode = getReqValue("ПерОтч"), periodType = getReqValue("ТипПер"), year = getReqValue("ОтчГод");
            checkPeriodCodeAndType(periodCode, periodType);
            int periodNum = periodCode == null || periodCode.Length == 0 ? 1 : java.lang.Integer.parseInt(periodCode), type = java.lang.Integer.parseInt(periodType), y = java.lang.Integer.parseInt(year);
            checkFormatPeriodCommon(MNSPeriodHelper.getPeriodStart(periodNum, type, y), MNSPeriodHelper.getPeriodEnd(periodNum, type, y), schema, checker.getSchemaCache());
        }

        /// <summary>Блок начинается с КНД - это заголовок следующей формы: ридер возвращается к его началу.</summary>
        protected internal override bool prizFOtchFound(string line)
        {
            if (!MNSDocByteArrayReader.startsWithIgnoreCase(line, "КНД:"))
                return false;
            reader.reset();
            return true;
        }
    }
}
