/*
 * Names a chapter of a form description and records its optional and repeat flags and its block
 * range.
 */
namespace com.rennefen.mns.formatchecker
{
    /// <summary>Раздел описания формы: блоки с номерами start..end-1 в общем списке блоков.</summary>
    public class MNSRequisiteChapter : java.lang.Object
    {
        protected internal string name;
        protected internal bool optional, repeat;
        /// <summary>
        /// The constructor sets only start; end stays 0 until assigned. The range start..end-1 is
        /// half-open, so end == start means no blocks.
        /// </summary>
        protected internal int start, end;

        public MNSRequisiteChapter(string name, bool optional, bool repeat, int start)
        {
            this.name = name;
            this.optional = optional;
            this.repeat = repeat;
            this.start = start;
        }

        public virtual string getName()
        {
            return name;
        }
    }
}
