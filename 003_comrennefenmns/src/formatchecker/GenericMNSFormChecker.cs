/*
 * Checks one form inside a reporting file, which a file-level checker reads through a shared
 * reader. The constructor records the form's first line and registers this object as "jsHelper" in
 * the checker's JavaScript scope. checkFormat then reads the form header, loads the schema for its
 * КНД and version, and checks the reporting period. It walks the blocks in order, checking their
 * sequence against the schema and passing each one to an ordered block checker. Finally it runs
 * the ФИО consistency rules and the schema's after-check scripts. Every finding is added to one
 * error list, which checkFormat returns; scripts also write requisite values back through
 * setReqValue.
 */
using System;
using System.Collections.Generic;

namespace com.rennefen.mns.formatchecker
{
	using CaseInsensitiveHashMap = com.rennefen.mns.formatchecker.util.CaseInsensitiveHashMap;
	using InvalidFormatException = com.rennefen.mns.formatchecker.util.InvalidFormatException;
	using MNSDocByteArrayReader = com.rennefen.mns.formatchecker.util.MNSDocByteArrayReader;
	using MNSLineReqValue = com.rennefen.mns.formatchecker.util.MNSLineReqValue;
	using MNSReqAndValue = com.rennefen.mns.formatchecker.util.MNSReqAndValue;
	using SimpleMNSPayer = com.rennefen.mns.formatchecker.doc.SimpleMNSPayer;
	using IMNSConditionScript = com.rennefen.mns.formatchecker.intf.IMNSConditionScript;
	using IMNSDocSchema = com.rennefen.mns.formatchecker.intf.IMNSDocSchema;
	using IMNSFormChecker = com.rennefen.mns.formatchecker.intf.IMNSFormChecker;
	using IMNSFormatChecker = com.rennefen.mns.formatchecker.intf.IMNSFormatChecker;
	using IMNSFormatError = com.rennefen.mns.formatchecker.intf.IMNSFormatError;
	using IMNSRequisiteBlockChecker = com.rennefen.mns.formatchecker.intf.IMNSRequisiteBlockChecker;
	using IRequisiteBlock = com.rennefen.mns.formatchecker.intf.IRequisiteBlock;
	
	public abstract class GenericMNSFormChecker:IMNSFormChecker
	{
		/// <summary>
		/// Returns the lineNum field; checkFormat tracks its position in a local variable, so this
		/// value does not move while blocks are read.
		/// </summary>
		virtual public int getCurrentLineNum()
		{
			return lineNum;
		}
		
		/// <summary>Карта реквизитов титульного листа </summary>
		virtual public CaseInsensitiveHashMap getFormHeaderInfo()
		{
			return formHeaderInfo;
		}
		
		/// <summary>Карта для нескольких титульных листов</summary>
		virtual public java.util.List getFormHeaders()
		{
			// Only one form header is held, so the result is either null or a list with exactly
			// that one map.
			if (formHeaderInfo == null)
				return null;
			java.util.ArrayList list = new java.util.ArrayList(1);
			list.add(formHeaderInfo);
			return list;
		}
		
		/// <summary>Карта реквизитов файла, описанного в заголовке всего файла</summary>
		virtual public CaseInsensitiveHashMap getFileHeaderInfo()
		{
			return fileHeaderInfo;
		}
		
		/// <summary>Карта реквизитов файла, описанного в заголовке всего файла</summary>
		virtual public void setFileHeaderInfo(CaseInsensitiveHashMap fileHeaderInfo)
		{
			this.fileHeaderInfo = fileHeaderInfo;
		}
		
		virtual public CaseInsensitiveHashMap getImportantRequisites()
		{
			return importantRequisites;
		}
		
		/// <summary>Карта для поиска реквизита по его названию</summary>
		protected internal CaseInsensitiveHashMap importantRequisites = new CaseInsensitiveHashMap();
		
		/// <summary>КНД предоставляемого документа главной формы</summary>
		protected internal string knd = "";
		/// <summary>Версия формы предоставляемого документа</summary>
		protected internal string version = "";
		
		/// <summary>Структура документа - XML-схема формы</summary>
		internal IMNSDocSchema schema = null;
		/// <summary>Все ошибки в форме</summary>
		internal java.util.List log = null;
		
		/// <summary>Данные из КБК должны быть одинаковыми в разных формах, если они есть в карточках</summary>
		protected internal java.util.List kbkLists = new java.util.ArrayList(1);
		
		/// <summary>Данные из ОКАТО должны быть одинаковыми в разных формах, если они есть в карточках</summary>
		protected internal java.util.List okatoLists = new java.util.ArrayList(1);
		
		/// <summary>
		/// Loaded from OldPeriodsConversion.txt on the first checkPeriodCodeAndType call and reused
		/// by later calls on the same instance.
		/// </summary>
		protected internal java.util.Properties periodConversionMap = null;
		
		/// <summary>Ридер формы</summary>
		protected internal MNSDocByteArrayReader reader;
		
		/// <summary> Первая строка обрабатываемой формы</summary>
		protected internal int firstLineNum;
		
		/// <summary> Файловый чекер</summary>
		protected internal IMNSFormatChecker checker;
		
		/// <summary>Карта реквизитов файла, описанного в заголовке всего файла</summary>
		protected internal CaseInsensitiveHashMap fileHeaderInfo;
		
		/// <summary>Карта реквизитов формы, описанных в главе 2 форматов 3 и 4 </summary>
		protected internal CaseInsensitiveHashMap formHeaderInfo;
		
		protected internal int lineNum;
		
		/// <summary>
		/// Created fresh at the start of each checkFormat call and bound to that call's error list.
		/// </summary>
		internal IMNSRequisiteBlockChecker blockChecker;
		
		/// <summary>
		/// Supplied by subclasses, which decide how the payer is taken from the form data.
		/// </summary>
		public abstract SimpleMNSPayer getPayerInfo();
		
		/// <summary>
		/// Called by checkFormat once the schema has loaded; any exception it throws is logged as a
		/// critical WRONG_HEADER error and checking continues.
		/// </summary>
		protected internal abstract void checkFormPeriod(IMNSDocSchema schema);
		
		/// <summary>
		/// Given the first line of each block after the first; true means a new form header has
		/// begun, which ends this form.
		/// </summary>
		protected internal abstract bool prizFOtchFound(string line);
		
		/// <summary>Проверяет формат формы</summary>
		/// <returns> Список ошибок
		/// </returns>
		public virtual java.util.List checkFormat()
		{
			// Each call starts a new error list, so errors from an earlier call are not carried
			// over.
			log = new java.util.ArrayList();
			blockChecker = new MNSOrderedBlockChecker(this, log);
			// Error positions come from this local; the lineNum field returned by
			// getCurrentLineNum is not updated.
			int lineNum = reader.getLineNum();
			int nBlock = 0;
			
			// The header has to be read before readKndAndVersion, which takes КНД and ВерФОтч from
			// this map.
			formHeaderInfo = reader.sniffFormHeader();
			readKndAndVersion();
			if (version == null)
				version = "[неизвестная версия]";
			
			string fileVer = (string) fileHeaderInfo.get("ВерсФорм");
			// Prefix test: form version "5.01.2" passes inside a file of version "5.01"; if the
			// prefix does not match, a critical error is logged but checking goes on.
			if (!version.StartsWith(fileVer))
			{
				MNSFormatError err = new MNSFormatError("", "WRONG_STRUCT", "Форма КНД " + knd + " версии " + version + " не может находиться внутри файла отчетности формата " + fileVer + " (первые цифры форматов должны совпадать)", lineNum);
				err.setCritical(true);
				log.add(err);
			}
			
			if (com.rennefen.mns.xmlchecker.MNSXMLFile.showStatsMode)
				System.Console.Out.WriteLine("===Нашли форму " + knd + " " + version);
			
			try
			{
				MNSFormatCache cache = checker.getSchemaCache();
				// A failed schema lookup leaves the form impossible to check, so the catch below
				// skips it.
				schema = cache.getSchema(knd, version);
			}
			catch (System.Exception e)
			{
				MNSFormatError err = new MNSFormatError("", "ERROR", e.Message, lineNum);
				err.setCritical(true);
				log.add(err);
				
				// Неверный формат формы - пропускаем ее
				reader.readNextBlock();
				reader.skipTillNextHeader(fileVer.StartsWith("3"));
				
				// Returns before block checks, the ФИО rules and after-checks, since those all
				// depend on the schema.
				return log;
			}
			
			try
			{
				checkFormPeriod(schema);
			}
			catch (System.Exception e)
			{
				MNSFormatError err = new MNSFormatError("", "WRONG_HEADER", e.Message, lineNum);
				err.setCritical(true);
				log.add(err);
			}
			
			// Null until the first recognised block; the schema reads a null previous block as the
			// start of the form.
			IRequisiteBlock lastBlock = null;
			
			while (true)
			{
				lineNum = reader.getLineNum();
				// Marks the reader at the start of every block, before that block is consumed.
				reader.mark();
				java.util.List block = reader.readNextBlock();
				nBlock++;
				
				// Running out of input before a form terminator is a structure error and ends the
				// loop.
				if (block == null || block.size() == 0)
				{
					log.add(new MNSFormatError("", "WRONG_STRUCT", "Неожиданный конец файла", lineNum));
					break;
				}
				
				string firstLine = (string) block.get(0);
				if (firstLine.Length == 3)
				{
					// "@@@" ends the form; the sequence check with a null next block tells whether
					// the last block may close the form, and an error is logged if it may not.
					if (firstLine == "@@@")
					{
						if (schema.isCorrectSequence(lastBlock, null))
							break;
						else
							log.add(new MNSFormatError("", "WRONG_STRUCT", "Неожиданный конец формы, часть обязательных разделов отсутствует.", lineNum));
						break;
					}
					else if (firstLine == "###")
					{
						// A block that begins with "###" is logged and skipped without changing
						// lastBlock.
						log.add(new MNSFormatError("", "WRONG_STRUCT", "Двойной разделитель ###.", lineNum));
						continue;
					}
				}
				else if (nBlock > 1 && prizFOtchFound(firstLine))
				{
					if (schema.isCorrectSequence(lastBlock, null))
						break;
					else
						log.add(new MNSFormatError("", "WRONG_STRUCT", "Неожиданный конец формы, часть обязательных разделов отсутствует.", lineNum));
					break;
				}
				
				IRequisiteBlock curBlock = null;
				// The first line whose requisite name the schema knows decides the block; lines
				// with unknown names before it are passed over.
				java.util.Iterator it = block.iterator();
				while (it.hasNext())
				{
					string line = (string) it.next();
					MNSReqAndValue rv = new MNSReqAndValue(line);
					curBlock = schema.getBlockForRequisite(rv.getName());
					if (curBlock != null)
						break;
				}
				// A block with no known requisite is logged but does not become lastBlock, so the
				// next block is still checked against the one before it.
				if (curBlock == null)
				{
					log.add(new MNSFormatError("", "WRONG_STRUCT", "Реквизиты данного блока отсутствуют в формате", lineNum));
				}
				else
				{
					if (!schema.isCorrectSequence(lastBlock, curBlock))
					{
						string blockInfo = null;
						// Building the detailed message calls getChapter on both blocks; if
						// anything there throws, a generic wording is used instead.
						try
						{
							if (lastBlock == null)
								blockInfo = "Блок №" + (curBlock.getBlockNum() + 1) + " раздела \"" + curBlock.getChapter().getName() + "\" не может быть первым блоком формы.";
							else
								blockInfo = "Блок №" + (curBlock.getBlockNum() + 1) + " раздела \"" + curBlock.getChapter().getName() + "\" не может располагаться после блока №" + (lastBlock.getBlockNum() + 1) + " раздела \"" + lastBlock.getChapter().getName() + "\".";
						}
						catch (System.Exception)
						{
							blockInfo = "Неверная последовательность блоков.";
						}
						log.add(new MNSFormatError("", "WRONG_STRUCT", blockInfo + " Возможные причины: блоки перепутаны местами, пропущен обязательный блок, раздел, пропущен (или лишний) разделитель ### и т.д.", lineNum));
					}
					// The block is still checked field by field even after a sequence error, so
					// both kinds of error can appear for one block.
					blockChecker.checkBlock(block, lineNum, curBlock);
					lastBlock = curBlock;
				}
			}
			
			// Runs only after the whole form has been read, when every requisite is in the lookup
			// maps; its boolean result is not used here, only its logged errors.
			checkFIOReqs();
			doAfterChecks();
			
			return log;
		}
		
		public virtual void  initJSHelper()
		{
			System.Object[] args = new System.Object[]{this};
			org.mozilla.javascript.Context js = checker.getJsContext();
			org.mozilla.javascript.Scriptable scope = checker.getJsScope();
			// Passes this object to the script-side constructor, so scripts running in the shared
			// scope can reach this checker through the name "jsHelper".
			org.mozilla.javascript.Scriptable jsHelper = js.newObject(scope, "MNSConditionJSHelper", args);
			scope.put("jsHelper", scope, jsHelper);
		}
		
		/// <summary>Проставляет значение knd на основе значений реквизитов заголовка формы формата 3</summary>
		protected internal virtual void readKndAndVersion()
		{
			knd = (string) formHeaderInfo.get("КНД");
			version = (string) formHeaderInfo.get("ВерФОтч");
		}
		
		/// <summary>Проверяет взаимную согласованность реквизитов ФИО и прочих, таких как Рук/Бух/УпПред
		/// В зависимости от сочетаний значений реквизитов могут принимать строковые значения "-" или "-,," или ",,-" и т.д.
		/// </summary>
		/// <returns> true - если значения корректны,  false - если имеются ошибки</returns>
		protected internal virtual bool checkFIOReqs()
		{
			// Each value is searched for in importantRequisites first, then in the form header,
			// then in the file header.
			string Univ = getReqValue("ФИОУпПред");
			string Bux = getReqValue("ФИОБух");
			string Rucov = getReqValue("ФИОРук");
			string Participant = getReqValue("ФИО");
			string Paymaster = getReqValue("УпПред");
			
			bool isUnivEmpty = isFIOReqEmpty(Univ);
			bool isBuxEmpty = isFIOReqEmpty(Bux);
			bool isRucovEmpty = isFIOReqEmpty(Rucov);
			bool isParticipantEmpty = isFIOReqEmpty(Participant);
			bool isPaymasterEmpty = isFIOReqEmpty(Paymaster);
			
			bool ok = true;
			
			// A placeholder ФИОРук is rejected if ФИОУпПред or УпПред is also a placeholder, or if
			// ФИОБух is not one.
			if (isRucovEmpty)
			{
				if (isUnivEmpty || isPaymasterEmpty || !isBuxEmpty)
				{
					log.add(new MNSFormatError("ФИОРук", "WRONG_STRUCT", "Реквизит ФИОРук не может иметь значение '" + Rucov + "' при имеющихся значениях ФИОБух/ФИОУпПред/УпПред", firstLineNum));
					ok = false;
				}
			}

			// A placeholder ФИОУпПред is rejected when ФИОРук or ФИО is a placeholder too; the
			// УпПред rule below uses the same test.
			if (isUnivEmpty)
			{
				if (isRucovEmpty || isParticipantEmpty)
				{
					log.add(new MNSFormatError("ФИОУпПред", "WRONG_STRUCT", "Реквизит ФИОУпПред не может иметь значение '" + Univ + "' при имеющихся значениях ФИОРук/ФИО", firstLineNum));
					ok = false;
				}
			}

			if (isPaymasterEmpty)
			{
				if (isRucovEmpty || isParticipantEmpty)
				{
					log.add(new MNSFormatError("УпПред", "WRONG_STRUCT", "Реквизит УпПред не может иметь значение '" + Paymaster + "' при имеющихся значениях ФИОРук/ФИО", firstLineNum));
					ok = false;
				}
			}

			// A placeholder ФИО is rejected when ФИОУпПред or УпПред is a placeholder; a missing
			// value never counts as a placeholder.
			if (isParticipantEmpty)
			{
				if (isUnivEmpty || isPaymasterEmpty)
				{
					log.add(new MNSFormatError("ФИО", "WRONG_STRUCT", "Реквизит ФИО не может иметь значение '" + Participant + "' при имеющихся значениях ФИОУпПред/УпПред", firstLineNum));
					ok = false;
				}
			}
			// All four rules are always checked, so one form can log several of these errors; each
			// is reported at the form's first line.
			return ok;
		}
		
		/// <summary>Выполняет скрипты обязательных контролей, указанных в схеме формы</summary>
		protected internal virtual void  doAfterChecks()
		{
			// Each after-check script that returns a non-empty string adds that string as an
			// error; an empty result means the check passed.
			java.util.Iterator it = schema.getAfterchecks().iterator();
			while (it.hasNext())
			{
				IMNSConditionScript script = (IMNSConditionScript) it.next();
				System.String err = doCheck(script);
				if (err.Length > 0)
				{
					log.add(new MNSFormatError("", "WRONG_STRUCT", "" + err, firstLineNum));
				}
			}
		}
		
		/// <summary>На основе названия реквизита возвращает его значение
		/// Будет искать реквизит также и в полях fileHeaderInfo и formHeaderInfo</summary>
		/// <param name="reqName">Полное имя реквизита (имя с учетом пути, например: "Документ/@ВерсФорм" или "СвПер/СвЛицо/@КодОстес")</param>
		/// <returns> значение реквизита</returns>
		public virtual string getReqValue(string reqName)
		{
			// importantRequisites is searched first, so a value written by setReqValue hides a
			// header value with the same name.
			string res = (string) importantRequisites.get(reqName);
			if (res != null)
				return res;
			
			res = (string) formHeaderInfo.get(reqName);
			if (res != null)
				return res;
			
			res = (string) fileHeaderInfo.get(reqName);
			// Null when the name is in none of the three maps.
			return res;
		}
		
		/// <summary>возвращает true, если в содержится одно из обозначений необходимости заполнения реквизитов ФИО,Бух,Рук,УпПред</summary>
		/// <param name="val">свойство реквизита из карточки</param>
		/// <returns> true - пустое значение, false - непустое</returns>
		protected internal virtual bool isFIOReqEmpty(string val)
		{
			// A missing value is treated as filled in, so an absent requisite never triggers the
			// placeholder rules.
			if (val == null)
				return false;
			// All the accepted patterns are at most five characters long, so any longer string is
			// rejected before the comparisons.
			if (val.Length > 5)
				return false;
			// Only exact matches count: "-,,-" gives true, while "- " or "-,-,-," give false.
			bool res = (val == "-" || val == ",," || val == "-,," || val == ",-," || val == "-,-," || val == ",,-" || val == "-,,-" || val == ",-,-" || val == "-,-,-");
			return res;
		}
		
		/// <summary> Определяет соответствующие форме версии фомата для полученных параметров из нескольких подходящих
		/// </summary>
		protected internal static System.String generateRemarkOnSuitableVersions(System.String knd, java.util.Date start, java.util.Date finish, MNSFormatCache mnsFormatCache)
		{
			// Suitable versions come from the format cache; their version strings are joined with
			// single spaces after the prompt text.
			java.util.List list = findSuitableFormatVersionForPeriod(knd, start, finish, mnsFormatCache);
			if (list.size() == 0)
				return "Для указанного периода отчетности и заданного КНД нет ни одной подходящей версии формата";
			
			System.String remark = "Для указанного периода отчетности и заданного КНД используйте версию формата:";
			java.util.Iterator it = list.iterator();
			while (it.hasNext())
			{
				IMNSDocSchema schema = (IMNSDocSchema) it.next();
				remark = remark + " " + schema.getVersion();
			}
			return remark;
		}
		
		public static java.util.List findSuitableFormatVersionForPeriod(string knd, java.util.Date start, java.util.Date finish, MNSFormatCache mnsFormatCache)
		{
			java.util.List res = mnsFormatCache.findSuitableFormatVersionForPeriod(knd, start, finish);
			return res;
		}
		
		/// <summary> Выполняет заданный скрипт</summary>
		/// <param name="script">Скрипт (возможно сложный)</param>
		/// <returns> результат выполнения (приведенный к String) </returns>
		public virtual System.String doCheck(IMNSConditionScript script)
		{
			// An absent script counts as passed, since an empty result logs no error in
			// doAfterChecks.
			if (script == null)
				return "";
			
			if (com.rennefen.mns.xmlchecker.MNSXMLFile.showStatsMode)
				Console.Out.Write(">>>Запускаем скрипт [" + script.getCondition() + "]");
			
			System.String res = "";
			try
			{
				// Complex scripts are run for their effects and their result stays ""; only simple
				// scripts return a string to be logged.
				if (script.isComplex())
					script.runComplexScript(checker.getJsContext(), checker.getJsScope());
				else
					res = script.evaluateString(checker.getJsContext(), checker.getJsScope());
			}
			catch (Exception e)
			{
				// A failing script is printed to standard error only and returns "", so it adds no
				// entry to the form's error list.
				Console.Error.WriteLine("Проблема с исполнением скрипта [" + script.getCondition() + ": " + e.Message);
			}
			if (com.rennefen.mns.xmlchecker.MNSXMLFile.showStatsMode)
				Console.Out.WriteLine(">>>Результат: " + res);

			return res;
		}
		
		/// <summary>Конструктор, билдит объект, фиксируя первую строку формы </summary>
		public GenericMNSFormChecker(IMNSFormatChecker checker, MNSDocByteArrayReader reader, CaseInsensitiveHashMap fileHeaderInfo)
		{
			this.reader = reader;
			// Taken before any reading, so firstLineNum marks where this form begins and is the
			// line given for form-wide errors.
			this.firstLineNum = reader.getLineNum();
			this.checker = checker;
			this.fileHeaderInfo = fileHeaderInfo;
			
			formHeaderInfo = new CaseInsensitiveHashMap();
			// Seeds one inner list in each, so addKBKToList and addOKATOToList always find a
			// current list at size() - 1.
			kbkLists.add(new java.util.ArrayList(1));
			okatoLists.add(new java.util.ArrayList(1));
			// Must come after checker is assigned, because it reads the JavaScript context and
			// scope from checker.
			initJSHelper();
		}
		
		/// <summary> Проверяет корректность кода и типа периода согласно КНД и версии предоставляемой формы
		/// </summary>
		/// <param name="periodCode">код периода</param>
		/// <param name="periodType">тип периода (полугодие,квартал и т.д.)</param>
		protected internal virtual void  checkPeriodCodeAndType(string periodCode, string periodType)
		{
			// The conversion table is loaded once per instance; if it is missing, every later call
			// tries again and throws again.
			if (periodConversionMap == null)
			{
				periodConversionMap = new java.util.Properties();
				java.io.FileInputStream fis = null;
				try
				{
					fis = new java.io.FileInputStream(checker.getxDescFolder() + "/OldPeriodsConversion.txt");
					periodConversionMap.load(fis);
				}
				catch (System.Exception)
				{
					System.String msg = "Не удалось найти файл перевода старых кодов периодов в новые!";
					throw new java.lang.RuntimeException(msg);
				}
				finally
				{
					if (fis != null)
						fis.close();
				}
			}
			
			// An empty code becomes "01", and a single digit gets a leading zero, so "4" becomes
			// "04".
			if (periodCode == null || periodCode.Length == 0)
				periodCode = "01";
			
			if (periodCode.Length < 2)
				periodCode = "0" + periodCode;
			
			// The key joins type and code with an underscore: type "T" and code "04" look up
			// "T_04"; if nothing is found, an exception is thrown.
			System.String newPeriodCode = periodConversionMap.getProperty(periodType + "_" + periodCode);
			if (newPeriodCode == null || newPeriodCode.Length == 0)
			{
				System.String msg = "Не удалось привести к новым терминам код и тип периода [" + periodCode + "][" + periodType + "]";
				throw new java.lang.RuntimeException(msg);
			}
			
			if (!schema.isPeriodAllowed(newPeriodCode))
			{
				System.String allowedCodes = "";
				java.util.Set set = schema.getAllowedPeriods();
				java.util.Iterator it = set.iterator();
				while (it.hasNext())
					allowedCodes = allowedCodes + (System.String) it.next() + (!it.hasNext() ? "" : ",");
				
				System.String msg = "Код периода в терминах новых форматов [" + newPeriodCode + "], вычисленный из кода и типа периода [" + periodCode + "][" + periodType + "] не является допустимым для данной формы отчетности. " + "Допустимые коды (в пересчете на 4 и 5 формат): " + allowedCodes;
				throw new java.lang.RuntimeException(msg);
			}
		}
		
		public static int getCondType(bool condition)
		{
			// Maps false to 0 and true to 2; no other value is returned.
			if (!condition)
				return 0;
			else
				return 2;
		}
		
		/// <summary>Проверяет корректность начала и конца отчетного периода</summary>
		/// <param name="d1">начало периода</param>
		/// <param name="d2">конец периода</param>
		/// <param name="schema">Схема формы, в рамках которой проверяется период (мы проверяем к ней соответствие по срокам действия)</param>
		public static void  checkFormatPeriodCommon(java.util.Date d1, java.util.Date d2, IMNSDocSchema schema, MNSFormatCache mnsFormatCache)
		{
			java.text.SimpleDateFormat f = new java.text.SimpleDateFormat("dd.MM.yyyy");
			// A period that ends on or before its start is rejected before the schema's validity
			// dates are checked.
			if (!d2.after(d1))
			{
				System.String e = "Конец периода равен или меньше начала.";
				throw new java.lang.Exception(e);
			}

			java.util.Date finish = d2;
			
			// Both the start and the end of the schema's validity are compared with the end of the
			// period; each failure message adds the remark on suitable versions.
			if (schema.getStart().after(finish))
			{
				System.String e = "Конец отчетного периода " + f.format(finish) + " меньше срока начала действия формата " + f.format(schema.getStart()) + " (срок действия формата еще не наступил). " + generateRemarkOnSuitableVersions(schema.getKnd(), finish, d2, mnsFormatCache);
				throw new java.lang.Exception(e);
			}
			else if (schema.getFinish().before(d2))
			{
				System.String e = "Конец отчетного периода " + f.format(d2) + " больше срока конца действия формата " + f.format(schema.getFinish()) + " (срок действия формата истек). " + generateRemarkOnSuitableVersions(schema.getKnd(), finish, d2, mnsFormatCache);
				throw new java.lang.Exception(e);
			}
		}

		public virtual System.Boolean evalMandatoryCondition(System.String requisite)
		{
			IMNSConditionScript script = schema.getConditionScript(requisite);
			// With no condition script for the requisite, it is treated as not mandatory.
			if (script == null)
				return false;
			
			if (com.rennefen.mns.xmlchecker.MNSXMLFile.showStatsMode)
				Console.Out.Write(">>>Запускаем скрипт УП [" + script.getCondition() + "] для " + requisite);
			
			bool res = false;
			try
			{
				res = script.evaluateCondition(checker.getJsContext(), checker.getJsScope());
			}
			catch (System.Exception e)
			{
				// A failing script is printed to standard output and leaves the result false, so
				// the requisite is treated as not mandatory.
				Console.Out.WriteLine("Проблема с исполнением скрипта УП для " + requisite + ": " + e.Message);
			}
			if (com.rennefen.mns.xmlchecker.MNSXMLFile.showStatsMode)
				Console.Out.WriteLine(">>>Результат: " + (res ? "true" : "false"));
			
			return res;
		}
		
		public virtual System.String getCondition(System.String requisite)
		{
			IMNSConditionScript script = schema.getConditionScript(requisite);
			if (script == null)
				return "[нет условия]";
			return script.getCondition();
		}
		
		/// <summary>Устанавливает в карточку значение реквизита</summary>
		/// <param name="reqName">имя реквизита</param>
		/// <param name="val">устанавливаемое значение</param>
		public virtual void  setReqValue(System.String reqName, System.String val)
		{
			// Writes only to importantRequisites, which getReqValue searches first, so this value
			// takes precedence over header values.
			importantRequisites.put(reqName, val);
		}
		
		public virtual void  logError(System.String err)
		{
			// Uses the reader's current line, which is the position reached so far rather than the
			// start of the block.
			log.add(new MNSFormatError("", "SCRIPT_ERROR", err, reader.getLineNum()));
		}
		
		public virtual void  logError(System.String err, int lineNum)
		{
			log.add(new MNSFormatError("", "SCRIPT_ERROR", err, lineNum));
		}
		
		/// <summary>Список всех КБК, встреченных в форме. В каждом есть номер строки и код рекивзита. Разбивается по листам</summary>
		virtual public java.util.List getKBKLists()
		{
			return kbkLists;
		}
		
		/// <summary> Добавляет КБК в текущий лист</summary>
		public virtual void  addKBKToList(int lineNum, System.String reqName, System.String val)
		{
			// Adds to the last inner list, which is the current sheet; the list seeded in the
			// constructor makes sure one exists.
			java.util.List curList = (java.util.List) kbkLists.get(kbkLists.size() - 1);
			curList.add(new MNSLineReqValue(lineNum, reqName, val));
		}
		
		/// <summary>Список всех ОКАТО, встреченных в форме. В каждом есть номер строки и код рекивзита. Разбивается по листам</summary>
		virtual public java.util.List getOKATOLists()
		{
			return okatoLists;
		}
		
		/// <summary> Добавляет ОКАТО в текущий лист</summary>
		public virtual void  addOKATOToList(int lineNum, System.String reqName, System.String val)
		{
			// Works the same way as addKBKToList: the entry goes into the last inner list of
			// okatoLists.
			java.util.List curList = (java.util.List) okatoLists.get(okatoLists.size() - 1);
			curList.add(new MNSLineReqValue(lineNum, reqName, val));
		}
	}
}
