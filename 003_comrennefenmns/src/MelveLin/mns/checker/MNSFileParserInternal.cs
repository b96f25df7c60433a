/*
 * Wraps MNSFormatChecker and the XML parser behind methods that take a file name or raw bytes and
 * return validation errors as an array. The constructor builds one XSD schema cache and one format
 * cache from the same description folder. It hands the format cache to the checker and to each XML
 * parser it creates. Every check passes its error list through getErrorsArray, so callers get null
 * when nothing was found. Flat-file checks also copy the header map and digest out of the checker,
 * and the two getLast methods return them until the next successful check.
 */
#define TRACE
using System;
using java.util;
using MelveLin.mns.checker;
using com.rennefen.mns.formatchecker;
using com.rennefen.mns.xmlchecker;
using com.rennefen.mns.formatchecker.intf;
using java.lang;
using com.rennefen.mns.formatchecker.doc;

namespace MelveLin.mns.checker
{
    /// 
    /// <summary> Класс - модуль парсинга файлов формата ФНС.
    /// </summary>
    public class MNSFileParserInternal : java.lang.Object
    {
        protected internal string xDescFolder = "XDesc";

        internal MNSFormatChecker checker = null;
        /// <summary>
        /// Copies the list into a typed array in list order; a null or empty list yields null
        /// rather than an empty array, so callers must null-check the result. Example: a list
        /// holding 3 errors gives an array of length 3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        protected internal virtual MNSFormatError[] getErrorsArray(List errors)
        {
            // если проверка файла завершилась ошибкой, формируем сообщение об ошибках
            int errCnt = 0;
            if (errors != null)
            {
                errCnt = errors.size();
            }
            if (errCnt == 0)
            {
                MNSFormatError[] noErrorArray = new MNSFormatError[1];
                noErrorArray[0] = new MNSFormatError("NOERROR", "NOERROR", "NOERROR", 0);
                return null;
            }

            MNSFormatError[] errArray = new MNSFormatError[errCnt];
            for (int i = 0; i < errCnt; i++)
            {
                errArray[i] = (MNSFormatError)errors.get(i);
            }
            return errArray;
        }

        /// <summary>
        /// Order matters here: the format cache has its lifespan data loaded before it is given to
        /// the checker. The last-file fields start as null, so the getters return null until a
        /// flat-file check succeeds.
        /// </summary>
        public MNSFileParserInternal(string xDescFolder)
        {
            this.xDescFolder = xDescFolder;
            xsdCache = new XSDSchemaCache(xDescFolder);
            schemaCache = new MNSFormatCache(xDescFolder);
            schemaCache.loadLifespan();
            checker = new MNSFormatChecker(schemaCache);
            lastFileHeaderInfo = null;
            lastMNSFileInfo = null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public virtual MNSFormatError[] checkXMLFile(string filename)
        {
            // Unlike the byte-array overload, this one catches nothing, so any exception from
            // parsing reaches the caller; errors the parser reports go through the logger.
            SimpleFormatCheckLogger formatLogger = new SimpleFormatCheckLogger();
            MNSXMLFileParser mfp = new MNSXMLFileParser(schemaCache);
            mfp.parse(filename, formatLogger, xsdCache);
            return getErrorsArray(formatLogger.getErrors());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public virtual MNSFormatError[] checkXMLFile(string filename, byte[] content)
        {
            SimpleFormatCheckLogger formatLogger = new SimpleFormatCheckLogger();
            MNSXMLFileParser mfp = new MNSXMLFileParser(schemaCache);
            try
            {
                mfp.parse(filename, content, formatLogger, xsdCache);
            }
            catch (System.Exception e)
            {
                // Non-Java exceptions are rethrown. A Java one becomes a single logged error with
                // both position arguments 0, holding the message followed by every stack frame,
                // each prefixed by '|'; for example, frames A and B give the message plus ' в
                // |A|B'.
                java.lang.Exception ie = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ie == null)
                {
                    throw;
                }
                string seInfo = " в ";
                for (int i = 0; i < ie.getStackTrace().Length; i++)
                    seInfo = seInfo + "|" + ie.getStackTrace()[i].toString();
                formatLogger.logError(0, 0, ie.getMessage() + seInfo);
            }
            return getErrorsArray(formatLogger.getErrors());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public virtual MNSFormatError[] checkMNSFile(string filename)
        {
            List formatErrors = new ArrayList();
            try
            {
                // The header map and digest are refreshed only when checkDocFile returns; if it
                // throws, they keep the previous file's values.
                formatErrors = checker.checkDocFile(filename);
                this.lastFileHeaderInfo = checker.getFileHeaderInfo();
                lastMNSFileInfo = checker.getFileDigest();
            }
            catch (System.Exception ee)
            {
                // A Java exception, such as FileNotFoundException for a missing file, becomes a
                // FATAL entry appended to whatever list exists at that point, usually the empty
                // one created above; other exceptions propagate.
                java.lang.Exception e = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ee, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (e == null)
                {
                    throw;
                }
                formatErrors.add(new MNSFormatError("", "FATAL", "Критическая ошибка: " + e.getMessage(), 0, 0));
            }
            return getErrorsArray(formatErrors);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public virtual MNSFormatError[] checkMNSFile(byte[] content)
        {
            List formatErrors = new ArrayList();
            try
            {
                // Same flow as the file-name overload but without file access, so any failure here
                // comes from the checker itself.
                formatErrors = checker.checkDocFile(content);
                this.lastFileHeaderInfo = checker.getFileHeaderInfo();
                lastMNSFileInfo = checker.getFileDigest();
            }
            catch (System.Exception ee)
            {
                java.lang.Exception e = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ee, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (e == null)
                {
                    throw;
                }
                formatErrors.add(new MNSFormatError("", "FATAL", "Критическая ошибка: " + e.getMessage(), 0, 0));
            }
            return getErrorsArray(formatErrors);
        }

        public virtual Map getLastFileHeaderInfo()
        {
            return lastFileHeaderInfo;
        }

        public virtual SimpleMNSFileInfo getLastMNSFileInfo()
        {
            return lastMNSFileInfo;
        }

        /// <summary>
        /// Passed only to the XML parser; the flat-file checker works from schemaCache alone.
        /// </summary>
        protected internal XSDSchemaCache xsdCache = null;

        /// <summary>** schema cache ***** </summary>
        protected internal MNSFormatCache schemaCache = null;

        /// <summary> lastFileHeaderInfo - для получения errFile из распарсенного файла по необходимости </summary>
        [IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;")]
        protected internal Map lastFileHeaderInfo = null;

        /// <summary>
        /// Digest of the last file the checker finished, as returned by getFileDigest; null before
        /// the first successful check.
        /// </summary>
        protected internal SimpleMNSFileInfo lastMNSFileInfo = null;
    }
}
