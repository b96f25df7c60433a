/*
 * Holds the header of one tax document. setDocParams takes the attributes of a document element
 * and fills in the date, KND code, reporting year and correction number. It then turns the
 * reporting period code into a period number, a period type and readable period text. The year
 * must be stored before the period, because setDocPeriod(Attributes) reads it back through
 * getPeriodYear. Fields start with fixed defaults, so a header built without attributes reports
 * period 1, type 1 and correction 1.
 */
using com.rennefen.mns.formatchecker.util;
using java.text;
using java.util;
using org.xml.sax;

namespace com.rennefen.mns.xmlchecker
{
    public class MNSXML40DocHeader
    {
        /// <summary>
        /// Period type given to codes that match none of the known period codes. The period number
        /// is then the parsed code itself, or 0 if the code cannot be parsed.
        /// </summary>
        public const int XML_STUPID_CUSTOM_TYPE = 99;
        protected internal string periodYear;
        protected internal string periodCodeFormatXML;
        protected internal string knd;
        protected internal string formatVersion;
        protected internal string idDoc;
        /// <summary>
        /// Stays null until setDocDate runs. setDocParams always sets it, falling back to the
        /// current date.
        /// </summary>
        protected internal Date docDate;
        /// <summary>
        /// Stored one above the ВидДок or НомКорр value read by setDocParams, so a read value of 0
        /// becomes 1.
        /// </summary>
        protected internal int corrNum;
        protected internal string period;
        protected internal int periodNum;
        protected internal int periodType;
        protected internal string payerINN;
        protected internal string payerKPP;
        protected internal string payerName;
        /// <summary>
        /// Parses ДатаДок in day.month.year form. Each header creates its own formatter.
        /// </summary>
        protected internal SimpleDateFormat sdf;

        public MNSXML40DocHeader()
        {
            this.knd = "";
            this.formatVersion = "";
            this.idDoc = "";
            this.docDate = null;
            this.corrNum = 1;
            this.period = "Неизвестный период";
            this.periodNum = 1;
            this.periodCodeFormatXML = "34";
            this.periodType = 1;
            this.periodYear = "";
            this.payerINN = "";
            this.payerKPP = "";
            this.payerName = "";
            this.sdf = new SimpleDateFormat("dd.MM.yyyy");
        }

        public virtual void setDocParams(Attributes attrs)
        {
            try
            {
                // Any parse failure, such as a malformed ДатаДок, falls back to the current date
                // instead of leaving docDate null.
                this.setDocDate(this.sdf.parse(MNSXMLFile.getAttrValueSafe(attrs, "ДатаДок")));
            }
            catch (java.lang.Exception)
            {
                this.setDocDate(new Date());
            }

            this.setKND(MNSXMLFile.getAttrValueSafe(attrs, "КНД"));
            string year = MNSXMLFile.getAttrValueSafe(attrs, "ГодПериодОтч");
            if (year.Length == 0)
            {
                year = MNSXMLFile.getAttrValueSafe(attrs, "ОтчетГод");
            }

            // When neither year attribute is present, the year defaults to the previous calendar
            // year, except for KND 1176004, which uses the current year. For example, a current
            // year Y gives Y-1.
            if (year.Length == 0)
            {
                GregorianCalendar calendar = new GregorianCalendar();
                if (!this.knd.Equals("1176004"))
                {
                    calendar.add(Calendar.YEAR, -1);
                }

                year = "" + calendar.get(Calendar.YEAR);
            }

            this.setPeriodYear(year);
            // A zero ВидДок falls back to НомКорр. Either way, the stored correction number is one
            // more than the value read.
            int docKind = MNSXMLFile.getAttrIntValueSafe(attrs, "ВидДок");
            if (docKind == 0)
            {
                docKind = MNSXMLFile.getAttrIntValueSafe(attrs, "НомКорр");
            }

            this.setCorrNum(docKind + 1);
            // Must run after setPeriodYear, since the period text is built from getPeriodYear.
            this.setDocPeriod(attrs);
        }

        public virtual int getPeriodNum()
        {
            return this.periodNum;
        }

        public virtual int getPeriodType()
        {
            return this.periodType;
        }

        public virtual void setCorrNum(int corrNum)
        {
            this.corrNum = corrNum;
        }

        public virtual void setPayerINN(string payerINN)
        {
            this.payerINN = payerINN;
        }

        public virtual void setPayerKPP(string payerKPP)
        {
            this.payerKPP = payerKPP;
        }

        public virtual string getKND()
        {
            return this.knd;
        }

        /// <summary>
        /// Applies the same defaults as the parameterless constructor, then keeps the given
        /// document id.
        /// </summary>
        public MNSXML40DocHeader(string idDoc)
        {
            this.knd = "";
            this.formatVersion = "";
            this.idDoc = "";
            this.docDate = null;
            this.corrNum = 1;
            this.period = "Неизвестный период";
            this.periodNum = 1;
            this.periodCodeFormatXML = "34";
            this.periodType = 1;
            this.periodYear = "";
            this.payerINN = "";
            this.payerKPP = "";
            this.payerName = "";
            this.sdf = new SimpleDateFormat("dd.MM.yyyy");
            this.idDoc = idDoc;
        }

        public virtual void setDocDate(Date docDate)
        {
            this.docDate = docDate;
        }

        public virtual void setKND(string knd)
        {
            this.knd = knd;
        }

        public virtual void setPeriodYear(string periodYear)
        {
            this.periodYear = periodYear;
        }

        public virtual void setDocPeriod(Attributes attrs)
        {
            string per = MNSXMLFile.getAttrValueSafe(attrs, "ПериодОтч");
            if (per.Length == 0)
            {
                per = MNSXMLFile.getAttrValueSafe(attrs, "Период");
            }

            this.setDocPeriod(per, this.getPeriodYear());
        }

        public virtual void setPeriod(string period)
        {
            this.period = period;
        }

        public virtual void setPeriodNum(int periodNum)
        {
            this.periodNum = periodNum;
        }

        public virtual void setPeriodType(int periodType)
        {
            this.periodType = periodType;
        }

        public virtual string getPeriodYear()
        {
            return this.periodYear;
        }

        /// <summary>
        /// Maps a period code to a number and type. Empty or 34 gives 1/0. A leading 0 or 2 takes
        /// the digits after it (03 gives 3/1, 21 gives 1/3). A leading 1 takes the whole code (12
        /// gives 12/1). 30 and 31 give 1/6, 32 gives 2/6, and 33 gives 1/9. Any other code becomes
        /// its own number with type XML_STUPID_CUSTOM_TYPE. Non-positive numbers in the 0, 1 and 2
        /// branches become 1, so 00 gives 1/1.
        /// </summary>
        public virtual void setDocPeriod(string per, string year)
        {
            // This value is overwritten by the readable period set at the end of the method.
            this.setPeriod(year);
            // Keeps the raw code so getPeriodCodeFormatXML returns exactly what was read.
            this.periodCodeFormatXML = per;
            int periodNum;
            if (!per.Equals("") && !per.Equals("34"))
            {
                if (per.StartsWith("0", System.StringComparison.Ordinal))
                {
                    periodNum = java.lang.Integer.parseInt(per.Substring(1));
                    this.setPeriodNum(periodNum <= 0 ? 1 : periodNum);
                    this.setPeriodType(1);
                }
                else if (per.StartsWith("1", System.StringComparison.Ordinal))
                {
                    periodNum = java.lang.Integer.parseInt(per);
                    this.setPeriodNum(periodNum <= 0 ? 1 : periodNum);
                    this.setPeriodType(1);
                }
                else if (per.StartsWith("2", System.StringComparison.Ordinal))
                {
                    periodNum = java.lang.Integer.parseInt(per.Substring(1));
                    this.setPeriodNum(periodNum <= 0 ? 1 : periodNum);
                    this.setPeriodType(3);
                }
                else if (!per.Equals("30") && !per.Equals("31"))
                {
                    if (per.Equals("32"))
                    {
                        this.setPeriodNum(2);
                        this.setPeriodType(6);
                    }
                    else if (per.Equals("33"))
                    {
                        this.setPeriodNum(1);
                        this.setPeriodType(9);
                    }
                    else
                    {
                        periodNum = 0;

                        // An unparseable code is reported on standard error and leaves period
                        // number 0 instead of failing.
                        try
                        {
                            periodNum = java.lang.Integer.parseInt(per);
                        }
                        catch (java.lang.Exception)
                        {
                            java.lang.System.err.println("Ошибка парсинга кода периода отчетности '" + per + "'");
                        }

                        this.setPeriodNum(periodNum);
                        this.setPeriodType(XML_STUPID_CUSTOM_TYPE);
                    }
                }
                else
                {
                    this.setPeriodNum(1);
                    this.setPeriodType(6);
                }
            }
            else
            {
                this.setPeriodNum(1);
                this.setPeriodType(0);
            }

            // The readable period is built from the final number and type as strings together with
            // the year; code 03, for example, passes "3" and "1".
            string periodNumText = "" + this.getPeriodNum();
            string periodTypeText = "" + this.getPeriodType();
            this.setPeriod(MNSPeriodHelper.getReadablePeriod(periodNumText, periodTypeText, year));
        }

        public virtual Date getDocDate()
        {
            return this.docDate;
        }

        public virtual string getPeriod()
        {
            return this.period;
        }

        public virtual string getPayerINN()
        {
            return this.payerINN;
        }

        public virtual string getPayerKPP()
        {
            return this.payerKPP;
        }

        public virtual int getCorrNum()
        {
            return this.corrNum;
        }

        public virtual string getIdDoc()
        {
            return this.idDoc;
        }

        public virtual void setIdDoc(string idDoc)
        {
            this.idDoc = idDoc;
        }

        public virtual string getFormatVersion()
        {
            return this.formatVersion;
        }

        public virtual void setFormatVersion(string formatVersion)
        {
            this.formatVersion = formatVersion;
        }

        public virtual string getPayerName()
        {
            return this.payerName;
        }

        public virtual void setPayerName(string payerName)
        {
            this.payerName = payerName;
        }

        public virtual string getPeriodCodeFormatXML()
        {
            return this.periodCodeFormatXML;
        }
    }
}
