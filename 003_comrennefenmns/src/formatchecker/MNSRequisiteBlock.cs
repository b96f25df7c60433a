/*
 * Describes one block of a form layout: its chapter, numbering, optional and repeat flags, and the
 * ordered list of requisite descriptions that MNSOrderedBlockChecker walks in sequence.
 */
using com.rennefen.mns.formatchecker.intf;

namespace com.rennefen.mns.formatchecker
{
    /// <summary>Блок описания формы: упорядоченные реквизиты (MNSRequisiteDesc).</summary>
    public class MNSRequisiteBlock : java.lang.Object, IRequisiteBlock
    {
        protected internal MNSRequisiteChapter chapter;
        /// <summary>blockNum - номер в разделе с 0, index - номер в форме</summary>
        protected internal int blockNum, index;
        protected internal bool optional, repeat;
        /// <summary>
        /// Starts empty. getRequisites returns this same list, so it is filled in place, and the
        /// order of addition is the order in which requisites are checked.
        /// </summary>
        protected internal java.util.List requisites = new java.util.ArrayList();

        public MNSRequisiteBlock(MNSRequisiteChapter chapter, int blockNum, int index, bool optional, bool repeat)
        {
            this.chapter = chapter;
            this.blockNum = blockNum;
            this.index = index;
            this.optional = optional;
            this.repeat = repeat;
        }

        public virtual int getBlockNum()
        {
            return blockNum;
        }

        public virtual MNSRequisiteChapter getChapter()
        {
            return chapter;
        }

        public virtual java.util.List getRequisites()
        {
            return requisites;
        }
    }
}
