/*
 * Walks one block of text lines with a cursor and checks that each expected requisite or literal
 * line appears where the layout says it should. Callers create one helper per block and call the
 * read methods in the layout's order. Each call looks at the line under currentReqNum and advances
 * it as lines are consumed. Problems go into the shared log as MNSFormatError entries instead of
 * exceptions, so checking continues after an error. Requisite values are also written into the
 * shared map, and mask checkers come from the format checker's schema cache.
 */
using System;
using System.Collections.Generic;
using IKVM.Attributes;
using com.rennefen.mns.formatchecker.intf;
using com.rennefen.mns.formatchecker.util;

namespace com.rennefen.mns.formatchecker
{
    public class MNSFormBlockHelper : java.lang.Object
    {
        /// <summary>
        /// Index into lines of the next line to consume. The shown methods only move it forward,
        /// and it reaches lines.size() once the block is used up.
        /// </summary>
        protected internal int currentReqNum;

        [Signature("Ljava/util/List<Ljava/lang/String;>;")]
        protected internal java.util.List lines;
        protected internal int initLineNum;

        [Signature("Lcom/rennefen/mns/formatchecker/util/CaseInsensitiveHashMap<Ljava/lang/String;>;")]
        protected internal CaseInsensitiveHashMap map;

        [Signature("Ljava/util/List<Lcom/rennefen/mns/formatchecker/intf/IMNSFormatError;>;")]
        protected internal java.util.List log;

        protected internal IMNSFormatChecker checker;

        /// <summary>
        /// With initLineNum 10 and the cursor at 0 this gives 11, one more than getCurrentLineNum1.
        /// </summary>
        public virtual int getCurrentLineNum()
        {
            return initLineNum + currentReqNum + 1;
        }

        /// <summary>
        /// Searches forward from the cursor, ignoring case, for the first line starting with name
        /// plus a colon, and moves the cursor onto it. Later calls therefore never read the lines
        /// skipped over. If no such line remains it returns null and the cursor stays where it was.
        /// </summary>
        [LineNumberTable(new byte[] {
         160, 75, 123, 115, 114, 108, 103, 103, 226, 59,
         230, 72
      })]
        protected internal virtual MNSReqAndValue findMissedRequisite(string name)
        {
            string prefix = name + ":";
            
            for (int j = currentReqNum; j < lines.size(); j++)
            {
                string line = (string)lines.get(j);
                if (MNSDocByteArrayReader.startsWithIgnoreCase(line, prefix))
                {
                    MNSReqAndValue reqAndValue = new MNSReqAndValue(line);
                    currentReqNum = j;
                    return reqAndValue;
                }
            }
            return null;
        }

        /// <summary>
        /// The log and map are held by reference and shared with the caller, which reads them after
        /// the block is checked. map may be null, and then values are not recorded.
        /// </summary>
        [Signature("(Ljava/util/List<Ljava/lang/String;>;ILcom/rennefen/mns/formatchecker/util/CaseInsensitiveHashMap<Ljava/lang/String;>;Ljava/util/List<Lcom/rennefen/mns/formatchecker/intf/IMNSFormatError;>;Lcom/rennefen/mns/formatchecker/intf/IMNSFormatChecker;)V")]
        [LineNumberTable(new byte[] {
         159, 181, 232, 52, 231, 77, 103, 103, 103, 104,
         104
      })]
        public MNSFormBlockHelper(java.util.List lines, int initLineNum, CaseInsensitiveHashMap map, java.util.List log, IMNSFormatChecker checker)
        {
            currentReqNum = 0;
            this.lines = lines;
            this.initLineNum = initLineNum;
            this.map = map;
            this.log = log;
            this.checker = checker;
        }

        /// <summary>
        /// Returns the value of the requisite expected at the cursor, or null when it is absent. On
        /// a name mismatch with mandatoryType 2 or 3 it returns null without moving the cursor, so
        /// the same line is offered to the next expected requisite. Other types look ahead with
        /// findMissedRequisite and log NO_REQ, or WRONG_ORDER when the requisite turns up later. A
        /// found requisite always advances the cursor, even when its value fails the mask.
        /// </summary>
        [LineNumberTable(new byte[] {
         7, 118, 191, 24, 130, 124, 113, 110, 130, 104,
         102, 159, 24, 130, 255, 34, 71, 127, 4, 130,
         108, 104, 255, 10, 71, 229, 60, 98, 223, 30,
         200, 115, 106, 255, 24, 70, 229, 60, 98, 223,
         46, 110
      })]
        public virtual string readExpectedRequisite(string name, int mandatoryType, string mask)
        {
            // At the end of the block the error is logged and the cursor is left untouched.
            if (currentReqNum >= lines.size())
            {
                log.add(new MNSFormatError(name, "WRONG_STRUCT", "Неожиданный конец блока, ожидался реквизит " + name, getCurrentLineNum()));
                return null;
            }
            
            MNSReqAndValue reqAndValue = new MNSReqAndValue((string)lines.get(currentReqNum));
       
            if (!java.lang.String.instancehelper_equalsIgnoreCase(reqAndValue.getName(), name))
            {
                if (mandatoryType == 2 || mandatoryType == 3)
                {                
                    return null;
                }               
                reqAndValue = findMissedRequisite(name);
                if (reqAndValue == null)
                {
                    log.add(new MNSFormatError(name, "NO_REQ", "Пропущен реквизит " + name, getCurrentLineNum()));
                    return null;
                }
                log.add(new MNSFormatError(name, "WRONG_ORDER", "Нарушен порядок в блоке: реквизит " + name + " обнаружен не на месте", getCurrentLineNum()));
            }
            IMaskChecker maskChecker = null;
            if (map != null)
            {
                // The value is recorded before the mask check, so an invalid value still lands in
                // the map.
                map.put(reqAndValue.getName(), reqAndValue.getValue());
            }
           
            try
            {
                MNSFormatCache schemaCache = checker.getSchemaCache();
                mask = com.rennefen.mns.formatchecker.mask.MaskCheckerBuilder.trimMask(mask);
                maskChecker = schemaCache.getCheckerForMask(mask);
                
            }
            catch (global::System.Exception ex2)
            {
                // Exceptions that do not map to java.lang.Exception are rethrown. The rest become
                // ERROR entries and leave maskChecker null.
                java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex2, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null)
                {
                    throw;
                }
                log.add(new MNSFormatError(name, "ERROR", "Ошибка построения матчера по маске:" + ex.getMessage(), getCurrentLineNum()));
                
            }
            string value = reqAndValue.getValue();
           
            try
            {
                // The mask check is skipped only when mandatoryType is 1 and the value is empty.
                // For any other type an empty value is still checked.
                if (mandatoryType != 1 || 0 != java.lang.String.instancehelper_length(value))
                {
                   
                    // If building the checker failed above, maskChecker is null here; the null
                    // reference error is caught below and logged as WRONG_VALUE.
                    string error = maskChecker.checkValue(value);
                    if (error != null)
                    {
                        // A non-null result is the checker's error text. Throwing it sends it into
                        // the WRONG_VALUE entry below, along with any other exception raised by
                        // the check.
                        throw new java.lang.Exception(error);
                    }
                    
                }
            }
            catch (global::System.Exception ex2)
            {
                java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex2, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null)
                {
                    throw;
                }
                log.add(new MNSFormatError(name, "WRONG_VALUE", "Ошибка в значении реквизита " + name + ": " + ex.getMessage(), getCurrentLineNum()));
            }
            currentReqNum++;
            
            return value;
        }

        /// <summary>
        /// Returns the line at the cursor without consuming it, and an empty string rather than
        /// null once the block is exhausted.
        /// </summary>
        [LineNumberTable(new byte[] {
         62, 118, 134
      })]
        public virtual string peekLine()
        {
            if (currentReqNum >= lines.size())
            {
                return "";
            }
            return (string)lines.get(currentReqNum);
        }

        /// <summary>
        /// Requires an exact, case-sensitive match of the whole line. A mismatch still consumes the
        /// line, so checking resumes at the next one. With isEndOfBlock set, a matching line that
        /// is not the last in the block is reported and left unconsumed. Returns true only when the
        /// line matched and was consumed.
        /// </summary>
        [LineNumberTable(new byte[] {
         159, 113, 163, 118, 191, 38, 130, 119, 108, 191,
         54, 110, 130, 126, 191, 59, 130, 110
      })]
        public virtual bool readExpectedLine(string expectedLine, bool isEndOfBlock)
        {
            if (currentReqNum >= lines.size())
            {
                log.add(new MNSFormatError("", "WRONG_STRUCT", "Неожиданный конец блока, ожидалась строка '" + expectedLine + "'", getCurrentLineNum()));
                return false;
            }
            string line = (string)lines.get(currentReqNum);
            if (!line.Equals(expectedLine))
            {
                log.add(new MNSFormatError("", "WRONG_VALUE", "Ожидалась строка: '" + expectedLine + "', обнаружено: '" + line + "'", getCurrentLineNum()));
                currentReqNum++;
                return false;
            }
            if (isEndOfBlock && currentReqNum < lines.size() - 1)
            {
                log.add(new MNSFormatError("", "WRONG_STRUCT", "Ожидался конец блока, обнаружено: '" + line + "'", getCurrentLineNum()));
                return false;
            }
            currentReqNum++;
            return true;
        }

        /// <summary>
        /// Works like readExpectedLine, but the expected line is expectedReq, a colon and
        /// expectedValue.
        /// </summary>
        [LineNumberTable(new byte[] {
         159, 106, 99, 127, 2, 118, 191, 38, 130, 119,
         120, 191, 54, 110, 130, 126, 191, 59, 130, 110
      })]
        public virtual bool readExpectedReqValue(string expectedReq, string expectedValue, bool isEndOfBlock)
        {
            string expectedLine = expectedReq + ":" + expectedValue;
            if (currentReqNum >= lines.size())
            {
                log.add(new MNSFormatError("", "WRONG_STRUCT", "Неожиданный конец блока, ожидалась строка '" + expectedLine + "'", getCurrentLineNum()));
                return false;
            }
            string line = (string)lines.get(currentReqNum);
            // The whole line is compared ignoring case, and then the value must also match
            // case-sensitively as a suffix. For "A" and "x", the line "a:x" passes while "A:X"
            // fails.
            if (!java.lang.String.instancehelper_equalsIgnoreCase(line, expectedLine) || !line.EndsWith(expectedValue, StringComparison.Ordinal))
            {
                log.add(new MNSFormatError("", "WRONG_VALUE", "Ожидалась строка: '" + expectedLine + "', обнаружено: '" + line + "'", getCurrentLineNum()));
                currentReqNum++;
                return false;
            }
            if (isEndOfBlock && currentReqNum < lines.size() - 1)
            {
                log.add(new MNSFormatError("", "WRONG_STRUCT", "Ожидался конец блока, обнаружено: '" + line + "'", getCurrentLineNum()));
                return false;
            }
            currentReqNum++;
            return true;
        }

        /// <summary>
        /// Omits the +1 of getCurrentLineNum. Take a block starting at 100: a read at index 5 logs
        /// 106, and once the cursor has moved to 6 this method also gives 106.
        /// </summary>
        public virtual int getCurrentLineNum1()
        {
            return initLineNum + currentReqNum;
        }
    }
}
