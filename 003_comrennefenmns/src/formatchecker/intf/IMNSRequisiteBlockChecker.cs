namespace com.rennefen.mns.formatchecker.intf
{
    /// <summary>Проверка реквизитов одного блока формы.</summary>
    public interface IMNSRequisiteBlockChecker
    {
        void checkBlock(java.util.List lines, int lineNum, IRequisiteBlock block);
    }
}
