using com.rennefen.mns.formatchecker.intf;
using com.rennefen.mns.formatchecker.util;

namespace com.rennefen.mns.formatchecker.v300
{
    /// <summary>Чекер формы отчетности по алкоголю 3.01/3.02: заголовок формы и период как в 2.0x/3.00.</summary>
    public class Alcohol301FormChecker : com.rennefen.mns.formatchecker.v20x.MNSForm2xxChecker
    {
        public Alcohol301FormChecker(IMNSFormatChecker checker, MNSDocByteArrayReader reader, CaseInsensitiveHashMap fileHeaderInfo) : base(checker, reader, fileHeaderInfo)
        {
        }
    }
}
