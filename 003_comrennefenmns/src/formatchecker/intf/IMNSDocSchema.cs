/*
 * Contract for a form description: block lookup and sequence checks, per-requisite condition
 * scripts, post-checks, allowed period codes, validity dates, KND, version and XSD name.
 */
namespace com.rennefen.mns.formatchecker.intf
{
    /// <summary>Описание формы: срок действия из lifespan.xml и (для строчных форматов) структура блоков.</summary>
    public interface IMNSDocSchema
    {
        bool isCorrectSequence(IRequisiteBlock last, IRequisiteBlock cur);
        IRequisiteBlock getBlockForRequisite(string reqName);
        java.util.List getAfterchecks();
        IMNSConditionScript getConditionScript(string reqName);
        /// <summary>
        /// Tests a single period code; getAllowedPeriods returns the whole set.
        /// </summary>
        bool isPeriodAllowed(string code);
        java.util.Set getAllowedPeriods();
        java.util.Date getStart();
        java.util.Date getFinish();
        string getKnd();
        string getVersion();
        string getXsdSchemaName();
    }
}
