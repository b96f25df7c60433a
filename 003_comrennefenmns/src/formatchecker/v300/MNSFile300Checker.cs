using com.rennefen.mns.formatchecker.intf;
using com.rennefen.mns.formatchecker.util;

namespace com.rennefen.mns.formatchecker.v300
{
    /// <summary>Чекер файла формата 3.00: заголовок файла и формы устроены как в 2.0x.</summary>
    public class MNSFile300Checker : com.rennefen.mns.formatchecker.v20x.MNSFile2xxChecker
    {
        public MNSFile300Checker(MNSDocByteArrayReader reader, IMNSFormatChecker checker, string majorVersion) : base(reader, checker, majorVersion)
        {
        }
    }
}
