/*
 * Read-only view of a block: its number, chapter and requisite list.
 */
namespace com.rennefen.mns.formatchecker.intf
{
    /// <summary>Блок реквизитов раздела формы.</summary>
    public interface IRequisiteBlock
    {
        int getBlockNum();
        MNSRequisiteChapter getChapter();
        java.util.List getRequisites();
    }
}
