using System;
using System.Xml;
using com.rennefen.mns.formatchecker.intf;
using com.rennefen.mns.formatchecker.util;

namespace com.rennefen.mns.formatchecker
{
    /// <summary>
    /// Запись lifespan.xml и, для строчной формы, ее разобранное описание (файл desc): разделы,
    /// блоки, реквизиты, условия и контрольные скрипты. У XML-формы (xsd) структуры нет.
    /// </summary>
    public class MNSDocSchema : java.lang.Object, IMNSDocSchema
    {
        protected internal string knd, version, desc, xsd;
        protected internal java.util.Date start, finish;
        protected internal java.util.Set periods;
        protected internal bool loaded = false;
        protected internal java.util.List blocks = new java.util.ArrayList();
        protected internal java.util.List afterchecks = new java.util.ArrayList();
        protected internal CaseInsensitiveHashMap reqBlocks = new CaseInsensitiveHashMap();
        protected internal CaseInsensitiveHashMap conditions = new CaseInsensitiveHashMap();

        public MNSDocSchema(string knd, string version, java.util.Date start, java.util.Date finish, java.util.Set periods, string desc, string xsd)
        {
            this.knd = knd;
            this.version = version;
            this.start = start;
            this.finish = finish;
            this.periods = periods;
            this.desc = desc;
            this.xsd = xsd;
        }

        /// <summary>Разбирает файл описания строчной формы (один раз).</summary>
        protected internal virtual void loadDescription(string folder)
        {
            if (loaded || desc.Length == 0)
                return;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(folder + "/" + desc);
                foreach (XmlElement ch in doc.DocumentElement.GetElementsByTagName("chapter"))
                {
                    MNSRequisiteChapter chapter = new MNSRequisiteChapter(ch.GetAttribute("name"), ch.GetAttribute("optional") == "true", ch.GetAttribute("repeat") == "true", blocks.size());
                    int n = 0;
                    foreach (XmlElement bl in ch.GetElementsByTagName("block"))
                    {
                        MNSRequisiteBlock block = new MNSRequisiteBlock(chapter, n++, blocks.size(), bl.GetAttribute("optional") == "true", bl.GetAttribute("repeat") == "true");
                        foreach (XmlElement rq in bl.GetElementsByTagName("req"))
                        {
                            string name = rq.GetAttribute("name");
                            string type = rq.GetAttribute("type");
                            block.requisites.add(new MNSRequisiteDesc(name, type.Length == 0 ? 0 : int.Parse(type), rq.GetAttribute("mask"), rq.GetAttribute("lov")));
                            if (reqBlocks.get(name) == null)
                                reqBlocks.put(name, block);
                            if (rq.GetAttribute("cond").Length > 0)
                                conditions.put(name, new MNSConditionScript(rq.GetAttribute("cond"), false));
                        }
                        blocks.add(block);
                    }
                    chapter.end = blocks.size();
                }
                foreach (XmlElement ac in doc.DocumentElement.GetElementsByTagName("aftercheck"))
                    afterchecks.add(new MNSConditionScript(ac.InnerText.Trim(), ac.GetAttribute("complex") == "true"));
            }
            catch (System.Exception e)
            {
                blocks = new java.util.ArrayList();
                afterchecks = new java.util.ArrayList();
                reqBlocks = new CaseInsensitiveHashMap();
                conditions = new CaseInsensitiveHashMap();
                throw new InvalidFormatException("Ошибка в описании формата " + desc + " (КНД " + knd + " версии " + version + "): " + e.Message);
            }
            loaded = true;
        }

        /// <summary>Блок x можно пропустить между a и b: он необязателен сам, или необязателен весь его раздел, если в нем нет ни a, ни b.</summary>
        protected internal virtual bool canSkip(int from, int to, MNSRequisiteBlock a, MNSRequisiteBlock b)
        {
            for (int i = from; i < to; i++)
            {
                MNSRequisiteBlock x = (MNSRequisiteBlock)blocks.get(i);
                if (!x.optional && !(x.chapter.optional && (a == null || x.chapter != a.chapter) && (b == null || x.chapter != b.chapter)))
                    return false;
            }
            return true;
        }

        /// <summary>(null,b) - может ли b начинать форму; (a,null) - может ли форма кончиться после a; (a,b) - может ли b следовать за a.</summary>
        public virtual bool isCorrectSequence(IRequisiteBlock last, IRequisiteBlock cur)
        {
            MNSRequisiteBlock a = (MNSRequisiteBlock)last, b = (MNSRequisiteBlock)cur;
            if (a == null && b == null)
                return false;
            if (a == null)
                return canSkip(0, b.index, null, b);
            if (b == null)
                return canSkip(a.index + 1, blocks.size(), a, null);
            if (b.index > a.index)
                return canSkip(a.index + 1, b.index, a, b);
            if (b == a && a.repeat)
                return true;
            // повтор раздела: от конца раздела блока a к началу того же раздела
            return b.chapter == a.chapter && a.chapter.repeat && canSkip(a.index + 1, a.chapter.end, a, b) && canSkip(a.chapter.start, b.index, a, b);
        }

        public virtual IRequisiteBlock getBlockForRequisite(string reqName)
        {
            return (IRequisiteBlock)reqBlocks.get(reqName);
        }

        public virtual java.util.List getAfterchecks()
        {
            return afterchecks;
        }

        public virtual IMNSConditionScript getConditionScript(string reqName)
        {
            return (IMNSConditionScript)conditions.get(reqName);
        }

        public virtual bool isPeriodAllowed(string code)
        {
            return periods.contains(code);
        }

        public virtual java.util.Set getAllowedPeriods()
        {
            return periods;
        }

        public virtual java.util.Date getStart()
        {
            return start;
        }

        public virtual java.util.Date getFinish()
        {
            return finish;
        }

        public virtual string getKnd()
        {
            return knd;
        }

        public virtual string getVersion()
        {
            return version;
        }

        public virtual string getXsdSchemaName()
        {
            return xsd;
        }
    }
}
