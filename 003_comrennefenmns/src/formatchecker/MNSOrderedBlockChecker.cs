/*
 * Walks a block's requisite descriptions in order against the block's lines. An MNSFormBlockHelper
 * reads each expected requisite, puts values into the form's important-requisites map and writes
 * to the shared log. Each value read is also checked against a global value list when one is
 * named, and КБК and ОКАТО values are passed to the form. Lines left over after the last
 * description are reported as extra.
 */
using com.rennefen.mns.formatchecker.intf;

namespace com.rennefen.mns.formatchecker
{
    /// <summary>
    /// Проверяет строки блока по описанию: реквизиты в заданном порядке (через MNSFormBlockHelper),
    /// условия обязательности, справочники значений, лишние строки. Значения попадают в карту
    /// реквизитов формы, ошибки - в журнал формы.
    /// </summary>
    public class MNSOrderedBlockChecker : java.lang.Object, IMNSRequisiteBlockChecker
    {
        protected internal GenericMNSFormChecker form;
        protected internal java.util.List log;

        public MNSOrderedBlockChecker(GenericMNSFormChecker form, java.util.List log)
        {
            this.form = form;
            this.log = log;
        }

        public virtual void checkBlock(java.util.List lines, int lineNum, IRequisiteBlock block)
        {
            // A new helper is created for each block, starting at lineNum, so its currentReqNum
            // counts lines within this block only.
            MNSFormBlockHelper helper = new MNSFormBlockHelper(lines, lineNum, form.getImportantRequisites(), log, form.checker);
            java.util.Iterator it = block.getRequisites().iterator();
            while (it.hasNext())
            {
                MNSRequisiteDesc req = (MNSRequisiteDesc)it.next();
                // The type is copied into a local so a conditional requisite (type 3) can be
                // remapped without changing the shared description.
                int type = req.type;
                // условный реквизит обязателен, если его условие истинно, иначе может отсутствовать
                if (type == 3)
                    type = GenericMNSFormChecker.getCondType(!form.evalMandatoryCondition(req.name));
                // необязательный реквизит в конце блока просто отсутствует
                if (type == 2 && helper.currentReqNum >= lines.size())
                    continue;
                // A null result skips all value checks for this requisite, and the loop moves on
                // to the next description.
                string value = helper.readExpectedRequisite(req.name, type, req.mask);
                if (value == null)
                    continue;
                int line = helper.getCurrentLineNum1();
                // Empty values skip the list check. The list is loaded by name from the
                // descriptions folder each time a value is checked.
                if (req.lov.Length > 0 && value.Length > 0)
                {
                    java.util.Set lov = com.rennefen.mns.xmlchecker.MNSXMLScriptChecker.loadGlobalLOV(req.lov, form.checker.getxDescFolder() + "/", null);
                    // A list that fails to load (null) is treated as not containing the value, so
                    // a WRONG_VALUE error is logged.
                    if (lov == null || !lov.contains(value))
                        log.add(new MNSFormatError(req.name, "WRONG_VALUE", "Ошибка в значении реквизита " + req.name + ": значение '" + value + "' отсутствует в справочнике " + req.lov, line));
                }
                // The comparison ignores case; КБК must match exactly, while any name starting
                // with ОКАТО goes to the ОКАТО list.
                if (req.name.ToUpperInvariant() == "КБК")
                    form.addKBKToList(line, req.name, value);
                else if (req.name.ToUpperInvariant().StartsWith("ОКАТО"))
                    form.addOKATOToList(line, req.name, value);
            }
            for (int i = helper.currentReqNum; i < lines.size(); i++)
                log.add(new MNSFormatError("", "WRONG_STRUCT", "Лишняя строка в блоке: '" + lines.get(i) + "'", lineNum + i + 1));
        }
    }
}
