/*
 * Presets version 5.00 on top of MNSXMLFile401. The ВерсФорм of the Файл element replaces this
 * preset once parsing reaches the root.
 */
using com.rennefen.mns.formatchecker;

namespace com.rennefen.mns.xmlchecker
{
    public class MNSXMLFile50 : MNSXMLFile401
    {
        public MNSXMLFile50(string filename, string shortName, MNSFormatCache mnsFormatCache) : base(filename, shortName, mnsFormatCache)
        {
            this.version = "5.00";
        }

        public MNSXMLFile50(byte[] content, string shortName, MNSFormatCache mnsFormatCache) : base(content, shortName, mnsFormatCache)
        {
            this.version = "5.00";
        }
    }
}
