/*
 * Drives the check of a multi-document file. A subclass reads the main header, then documents are
 * checked one after another until the reader peeks either end of input or the === marker. Each
 * document goes to the checker returned by getDocChecker, whose errors join one log and whose
 * payer info is added to the digest built from the header. After the loop the end marker and the
 * document count are verified. The reader, log, counters and digest are instance fields, so
 * checkDocument and the helpers it calls all work on the current file's state.
 */
#define TRACE
using System;
using java.lang;
using java.util;
using com.rennefen.mns.formatchecker.intf;
using com.rennefen.mns.formatchecker.util;
using com.rennefen.mns.formatchecker.doc;

namespace com.rennefen.mns.formatchecker
{
    public abstract class BasicMNSFileChecker : java.lang.Object, IMNSBasicFormatChecker
    {
        /// <summary>
        /// Root checker passed to the constructor; getSchemaCache and getRootChecker reach it.
        /// </summary>
        protected internal IMNSFormatChecker checker = null;
        protected internal SimpleMNSFileInfo digest = null;

        [IKVM.Attributes.Signature("Ljava/util/List<Lcom/rennefen/mns/formatchecker/intf/IMNSFormatError;>;")]
        protected internal List log = null;
        /// <summary>
        /// Document count declared in the КолДок header field, which checkDocNum compares with
        /// docNumCnt.
        /// </summary>
        protected internal int docNumClaimed = 0;
        /// <summary>
        /// Incremented only after a document is checked without an exception.
        /// </summary>
        protected internal int docNumCnt = 0;

        [IKVM.Attributes.Signature("Lcom/rennefen/mns/formatchecker/util/CaseInsensitiveHashMap<Ljava/lang/String;>;")]
        protected internal CaseInsensitiveHashMap fileHeaderInfo;

        protected internal MNSDocByteArrayReader reader;

        protected internal string majorVersion;

        [IKVM.Attributes.Signature("(Ljava/util/List<Lcom/rennefen/mns/formatchecker/intf/IMNSFormatError;>;)Lcom/rennefen/mns/formatchecker/util/CaseInsensitiveHashMap<Ljava/lang/String;>;")]
        protected internal abstract CaseInsensitiveHashMap readMainHeader(List l);
        protected internal abstract GenericMNSFormChecker getDocChecker();

        [IKVM.Attributes.Signature("()Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;")]
        public virtual Map getFileHeaderInfo()
        {
            return fileHeaderInfo;
        }

        public virtual SimpleMNSFileInfo getFileDigest()
        {
            return digest;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        protected internal virtual void checkEndOfFile(List log)
        {
            // Stops at the first problem, so it adds at most one error: a missing marker, a wrong
            // marker, a missing CRLF ending, or data after the marker. The marker must match
            // exactly, so '=== ' with a trailing space fails as WRONG_MARKER.
            string line = reader.readLineCP866();
            if (line == null)
            {
                log.add(new MNSFormatError("", "WRONG_STRUCT", "Неожиданный конец файла: ожидался маркер ===", reader.getLineNum()));
                return ;
            }
            if (!line.Equals("==="))
            {
                log.add(new MNSFormatError("", "WRONG_MARKER", "Здесь ожидался маркер ===, обнаружено: " + line, reader.getLineNum()));
                return ;
            }
            if (!reader.endsWithCRLF())
            {
                log.add(new MNSFormatError("", "WRONG_STRUCT", "Файлы формата МНС должны завершаться символами перевода строки <CR><LF>.", reader.getLineNum()));
                return ;
            }
            // проверить, что по окончании маркера нет данных
            line = reader.readLineCP866();
            if (line != null)
            {
                log.add(new MNSFormatError("", "WRONG_STRUCT", "Ожидался конец файла, вместо этого обнаружена строка: '" + line + "'", reader.getLineNum()));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        protected internal virtual void checkDocNum()
        {
            // Reported one line past the reader's current line. Example: КолДок says 3 but the
            // second document throws, so the loop stops with docNumCnt 1 and the message shows 3
            // against 1.
            if (docNumClaimed != docNumCnt)
            {
                log.add(new MNSFormatError("КолДок", "WRONG_STRUCT", "Количество документов, заявленное в КолДок (" + (docNumClaimed) + "), не совпадает с найденным: " + (docNumCnt), reader.getLineNum() + 1));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public BasicMNSFileChecker()
        {
            // Gives getFileDigest a non-null, empty digest before any check runs; fileHeaderInfo
            // and reader stay null.
            digest = new SimpleMNSFileInfo(new CaseInsensitiveHashMap());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public BasicMNSFileChecker(MNSDocByteArrayReader reader, IMNSFormatChecker checker, string majorVersion)
        {
            // This constructor leaves digest null until checkDocument assigns it.
            fileHeaderInfo = new CaseInsensitiveHashMap();
            this.reader = reader;
            this.checker = checker;
            this.majorVersion = majorVersion;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual MNSFormatCache getSchemaCache()
        {
            // Delegates to the root checker, so a version-specific subclass uses the root's cache.
            return checker.getSchemaCache();
        }

        public virtual IMNSFormatChecker getRootChecker()
        {
            return checker;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        [IKVM.Attributes.Signature("()Ljava/util/List<Lcom/rennefen/mns/formatchecker/intf/IMNSFormatError;>;")]
        public virtual List checkDocument()
        {
            // A fresh log for each call; any errors readMainHeader reports are written into it
            // first.
            log = new ArrayList(1);
            fileHeaderInfo = readMainHeader(log);
            // Built before the loop so that payer info can be appended to it for each document.
            digest = new SimpleMNSFileInfo(fileHeaderInfo);
            while (true)
            {
                // The line is only peeked, so the === marker is left for checkEndOfFile to read
                // and verify.
                string line = reader.peekLineCP866();
                if (line == null)
                    break;
                if (line.Equals("==="))
                    break;
                // идет парсинг отдельного полного отдельного "документа"
                GenericMNSFormChecker docChecker = getDocChecker();
                try
                {
                    log.addAll(docChecker.checkFormat());
                    digest.getPayers().add(docChecker.getPayerInfo());
                }
                catch (System.Exception ee)
                {
                    // A Java exception ends the loop. The failing document is logged at the
                    // reader's current line, is not counted, and adds no payer info. The
                    // end-of-file and count checks still run from wherever the reader stopped.
                    java.lang.Exception e = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ee, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                    if (e == null)
                    {
                        throw;
                    }
                    e.printStackTrace();
                    log.add(new MNSFormatError("", "ERROR", "Критическая ошибка: " + e.getMessage(), reader.getLineNum()));

                    break;
                }
                docNumCnt++;
            }
            checkEndOfFile(log);
            checkDocNum();
            return log;
        }

        public virtual string getMajorVersion()
        {
            return majorVersion;
        }

        public virtual void setMajorVersion(string majorVersion)
        {
            this.majorVersion = majorVersion;
        }
    }
}
