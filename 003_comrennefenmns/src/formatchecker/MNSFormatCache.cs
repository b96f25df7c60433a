using System;
using System.Xml;
using com.rennefen.mns.formatchecker.intf;
using com.rennefen.mns.formatchecker.util;

namespace com.rennefen.mns.formatchecker
{
    /// <summary>
    /// Кэш описаний форматов из папки XDesc: lifespan.xml (КНД, версия, сроки действия, коды периодов,
    /// файл описания строчной формы или XSD-схема), разобранные описания форм и чекеры масок.
    /// Один экземпляр обслуживает и строчные, и XML-файлы, поэтому обращения синхронизированы.
    /// </summary>
    public class MNSFormatCache : java.lang.Object
    {
        protected internal string xDescFolder;
        /// <summary>Записи lifespan.xml (MNSDocSchema) в порядке файла; null - еще не загружены</summary>
        protected internal java.util.List lifespan = null;
        protected internal java.util.HashMap maskCheckers = new java.util.HashMap();

        public MNSFormatCache(string xDescFolder)
        {
            this.xDescFolder = xDescFolder.TrimEnd('/', '\\');
        }

        public virtual string getXsdFolder()
        {
            return xDescFolder;
        }

        /// <summary>Читает lifespan.xml; при отсутствии или ошибке в файле бросает исключение.</summary>
        public virtual void loadLifespan()
        {
            lock (this)
            {
                java.util.List list = new java.util.ArrayList();
                XmlDocument doc = new XmlDocument();
                try
                {
                    doc.Load(xDescFolder + "/lifespan.xml");
                }
                catch (System.Exception e)
                {
                    throw new InvalidFormatException("Не удалось загрузить " + xDescFolder + "/lifespan.xml: " + e.Message);
                }
                java.text.SimpleDateFormat f = new java.text.SimpleDateFormat("dd.MM.yyyy");
                foreach (XmlElement el in doc.DocumentElement.GetElementsByTagName("format"))
                {
                    java.util.Set periods = new java.util.HashSet();
                    foreach (string p in el.GetAttribute("periods").Split(','))
                        if (p.Trim().Length > 0)
                            periods.add(p.Trim());
                    list.add(new MNSDocSchema(el.GetAttribute("knd"), el.GetAttribute("version"), f.parse(el.GetAttribute("start")), f.parse(el.GetAttribute("finish")), periods, el.GetAttribute("desc"), el.GetAttribute("xsd")));
                }
                lifespan = list;
            }
        }

        /// <summary>Сбрасывает описания форм и маски; lifespan.xml перечитывается при следующем обращении.</summary>
        public virtual void reset()
        {
            lock (this)
            {
                lifespan = null;
                maskCheckers = new java.util.HashMap();
            }
        }

        protected internal virtual java.util.List getLifespan()
        {
            if (lifespan == null)
                loadLifespan();
            return lifespan;
        }

        /// <summary>Описание формы по КНД и версии; для строчной формы разбирает файл описания. Нет описания - исключение.</summary>
        public virtual IMNSDocSchema getSchema(string knd, string version)
        {
            lock (this)
            {
                java.util.Iterator it = getLifespan().iterator();
                while (it.hasNext())
                {
                    MNSDocSchema s = (MNSDocSchema)it.next();
                    if (s.getKnd() == knd && s.getVersion() == version)
                    {
                        s.loadDescription(xDescFolder);
                        return s;
                    }
                }
                throw new InvalidFormatException("Не найдено описание формата для формы КНД " + knd + " версии " + version);
            }
        }

        /// <summary>Запись lifespan.xml по имени XSD-схемы; null, если такой нет.</summary>
        public virtual IMNSDocSchema getSchemaByXSD(string xsdName)
        {
            lock (this)
            {
                java.util.Iterator it = getLifespan().iterator();
                while (it.hasNext())
                {
                    MNSDocSchema s = (MNSDocSchema)it.next();
                    if (s.getXsdSchemaName().Length > 0 && string.Equals(s.getXsdSchemaName(), xsdName, StringComparison.OrdinalIgnoreCase))
                        return s;
                }
                return null;
            }
        }

        /// <summary>Версии формата данного КНД, срок действия которых покрывает период start..finish (в порядке lifespan.xml).</summary>
        public virtual java.util.List findSuitableFormatVersionForPeriod(string knd, java.util.Date start, java.util.Date finish)
        {
            lock (this)
            {
                java.util.List res = new java.util.ArrayList();
                java.util.Iterator it = getLifespan().iterator();
                while (it.hasNext())
                {
                    MNSDocSchema s = (MNSDocSchema)it.next();
                    if (s.getKnd() == knd && !s.getStart().after(start) && !s.getFinish().before(finish))
                        res.add(s);
                }
                return res;
            }
        }

        /// <summary>Чекер значения по маске, строится один раз на маску.</summary>
        public virtual IMaskChecker getCheckerForMask(string mask)
        {
            lock (this)
            {
                IMaskChecker mc = (IMaskChecker)maskCheckers.get(mask);
                if (mc == null)
                {
                    mc = com.rennefen.mns.formatchecker.mask.MaskCheckerBuilder.build(mask);
                    maskCheckers.put(mask, mc);
                }
                return mc;
            }
        }
    }
}
