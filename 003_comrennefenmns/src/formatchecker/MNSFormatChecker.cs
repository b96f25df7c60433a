/*
 * Entry point for flat-file checks. It loads a file, a string or a byte array into an
 * MNSDocByteArrayReader, sniffs the main header, and picks a version-specific checker from ТипИнф
 * and ВерсФорм. The chosen checker gets the same reader and this object as its root, so it can
 * reach the schema cache and the Rhino scope and context set up here. checkDocument opens a Rhino
 * context, registers MNSConditionJSHelper in a new scope, runs the delegate and exits the context.
 * It then copies the delegate's digest and header map into its own fields for getFileDigest and
 * getFileHeaderInfo. Each check overwrites the reader, log, context and scope fields.
 */
#define TRACE
using System;
using java.io;
using java.lang;
using java.util;
using Context = org.mozilla.javascript.Context;
using Scriptable = org.mozilla.javascript.Scriptable;
using ScriptableObject = org.mozilla.javascript.ScriptableObject;
using com.rennefen.mns.formatchecker.intf;
using com.rennefen.mns.formatchecker.script;
using com.rennefen.mns.formatchecker.util;

namespace com.rennefen.mns.formatchecker
{
    public class MNSFormatChecker : BasicMNSFileChecker, IMNSFormatChecker
    {
        /// <summary> Конструктор. </summary>
        /// <param name="schemaCache"> кэш XSD-схем. </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public MNSFormatChecker(MNSFormatCache schemaCache)
        {
            // Runs the base default constructor, so digest is an empty non-null value until the
            // first check; the folder is taken from the cache rather than passed separately.
            this.schemaCache = schemaCache;
            xDescFolder = schemaCache.getXsdFolder();
        }

        /// <summary> Проверяет файл формата ФНС.
        /// 
        /// </summary>
        /// <param name="docfile">Файл формата ФНС для анализа
        /// </param>
        /// <returns> ArrayList предупреждений и критических ошибок, полученных при работе.
        /// 
        /// </returns>
        /// <exception cref=" java.lang.Exception">исключение.</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        [IKVM.Attributes.Signature("(Ljava/lang/String;)Ljava/util/List<Lcom/rennefen/mns/formatchecker/intf/IMNSFormatError;>;")]
        public virtual List checkDocFile(string docfile)
        {
            // открывает файл и считывает в reader
            File file = new File(docfile);
            // Reads the whole file into memory before any check starts; a missing file throws here
            // and the exception reaches the caller.
            FileInputStream fis = new FileInputStream(file);
            int flen = (int) file.length();
            byte[] content = new byte[flen];
            int offset = 0;
            // Fills the buffer in chunks until the stream reports nothing more available; offset
            // counts how many of the flen bytes have been read.
            while (fis.available() > 0)
            {
                int count = fis.read(content, offset, flen - offset);
                offset = offset + count;
            }
            try
            {
                fis.close();
            }
            catch (System.Exception e)
            {
                // A Java exception on close is ignored because the bytes are already in memory;
                // other exceptions are rethrown.
                java.lang.Exception ie = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, IKVM.Runtime.ByteCodeHelper.MapFlags.Unused);
                if (ie == null)
                {
                    throw;
                }
            }

            reader = new MNSDocByteArrayReader(content);
            return checkDocument();
        }

        /// <summary> Проверяет содержимое файла формата ФНС.
        /// </summary>
        /// <param name="content">Файл формата ФНС для анализа
        /// 
        /// </param>
        /// <returns> ArrayList предупреждений и критических ошибок, полученных при работе.
        /// 
        /// </returns>
        /// <exception cref=" java.lang.Exception">исключение.</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        [IKVM.Attributes.Signature("([B)Ljava/util/List<Lcom/rennefen/mns/formatchecker/intf/IMNSFormatError;>;")]
        public virtual List checkDocFile(byte[] content)
        {
            reader = new MNSDocByteArrayReader(content);
            return checkDocument();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Signature("()Ljava/util/List<Lcom/rennefen/mns/formatchecker/intf/IMNSFormatError;>;")]

        public override List checkDocument()
        {
            // The sniffed header only decides which checker to use. Each early return below ends
            // the check with a single error and leaves digest and fileHeaderInfo as they were
            // before.
            CaseInsensitiveHashMap tmpMainHeaderInfo = reader.sniffMainHeader();

            if (tmpMainHeaderInfo.size() == 0)
            {
                return MNSFormatError.scalarError("", "", "Предположительно, файл пуст", 0);
            }
            if (tmpMainHeaderInfo.get("ИдФайл") == null)
            {
                return MNSFormatError.scalarError("", "", "Файл не начинается с реквизита ИдФайл - предположительно, он не является файлом формата ФНС.", 1);
            }
            string tryVersion = (string) (tmpMainHeaderInfo.get("ВерсФорм"));
            if (tryVersion == null)
            {
                return MNSFormatError.scalarError("", "", "В заголовке файла отсутствует реквизит ВерсФорм, версию формата определить не удалось.", 1);
            }
            string fileKind = (string) (tmpMainHeaderInfo.get("ТипИнф"));
            if (fileKind == null)
            {
                // Treated as empty so that the prefix test below still works when ТипИнф is
                // absent.
                fileKind = "";
            }

            BasicMNSFileChecker delegateChecker = null;
            // ТипИнф is tested before the version, so a file whose ТипИнф starts with 1152 is
            // accepted only in 3.01 or 3.02. Example: such a file with ВерсФорм 3.00 gets the
            // alcohol version error and never reaches MNSFile300Checker.
            if (fileKind.StartsWith("1152", StringComparison.Ordinal))
            {
                if (tryVersion.Equals("3.01") || tryVersion.Equals("3.02"))
                {
                    // реквизит типа информации по акцизам на спирт
                    delegateChecker = new com.rennefen.mns.formatchecker.v300.Alcohol301FileChecker(reader, this, tryVersion);
                }
                else
                {
                    return MNSFormatError.scalarError("", "", "Версия формата (реквизит ВерсФорм) '" + tryVersion + "' для акцизов на алкоголь не поддерживается. " + "В настоящий момент принимается только отчетность по алкоголю версии 3.01", 2);
                }
            }
            else if (tryVersion.Equals("2.00") || tryVersion.Equals("2.01"))
            {
                // Versions 2.00 and 2.01 share one checker; the exact version string is passed on
                // as its majorVersion.
                delegateChecker = new com.rennefen.mns.formatchecker.v20x.MNSFile2xxChecker(reader, this, tryVersion);
            }
            else if (tryVersion.Equals("3.00"))
            {
                delegateChecker = new com.rennefen.mns.formatchecker.v300.MNSFile300Checker(reader, this, tryVersion);
            }
            else
            {
                return MNSFormatError.scalarError("", "", "Версия формата (реквизит ВерсФорм) '" + tryVersion + "' не поддерживается (возможно, версия формата указана с ошибками).", 1);
            }

            // Enter a context before doing any Rhino work. 
            context = Context.enter();
            try
            {
                // The scope and the helper class are set up before the delegate runs, so they stay
                // in place, through getJsScope and getJsContext, for the whole check.
                scope = context.initStandardObjects();
                ScriptableObject.defineClass(scope, typeof(MNSConditionJSHelper));
                log = delegateChecker.checkDocument();
            }
            catch (System.Exception ee)
            {
                // On a Java exception the context is exited here, because the return skips the
                // exit below, and the check ends with one fatal error; non-Java exceptions are
                // rethrown.
                java.lang.Exception e = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ee, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (e == null)
                {
                    throw;
                }
                Context.exit();
                e.printStackTrace();
                return MNSFormatError.scalarError("", "", "Фатальная ошибка: " + e.getMessage(), 1);
            }
            try
            {
                // Если вы не выходите из контекста, возникает ошибка контекст уже вызывается.
                if (context != null)
                    Context.exit();
            }
            catch (System.Exception ee)
            {
                // A failure to exit is only printed to stderr; the delegate's log is still
                // returned.
                java.lang.Exception e = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ee, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (e == null)
                {
                    throw;
                }
                java.lang.System.err.println("Ошибка выхода из контекста: " + e.getMessage());
            }
            // Copying these back makes getFileDigest and getFileHeaderInfo on this object report
            // the delegate's results. MNSFileParserInternal reads them this way after
            // checkDocFile.
            this.digest = delegateChecker.getFileDigest();
            this.fileHeaderInfo = delegateChecker.fileHeaderInfo;
            return log;
        }

        /// <summary> Конструктор.</summary>
        /// <param name="xDescFolder">путь к папке с конфигурацией проверки
        /// </param>
        /// <throws>  Exception </throws>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public MNSFormatChecker(string xDescFolder)
        {
            // Builds its own cache from the folder and always loads the lifespan data.
            this.xDescFolder = xDescFolder;
            schemaCache = new MNSFormatCache(xDescFolder);
            schemaCache.loadLifespan();
        }

        /// <summary> Конструктор. </summary>
        /// <param name="xDescFolder">  Схемы-словари. </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public MNSFormatChecker(string xDescFolder, bool useLovs, bool useOrder, bool useLifeSpan)
        {
            // Lifespan data is loaded only when useLifeSpan is true.
            this.xDescFolder = xDescFolder;
            schemaCache = new MNSFormatCache(xDescFolder);
            if (useLifeSpan)
                schemaCache.loadLifespan();
        }

        /// <summary> Метод необходим для проверки документа, хранящегося в передаваемой строке.
        /// 
        /// </summary>
        /// <param name="docstr">входной документ.
        /// </param>
        /// <returns>В виде списка - результат проверки.
        /// </returns>
        /// <throws>  Exception </throws>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Signature("(Ljava/lang/String;)Ljava/util/List<Lcom/rennefen/mns/formatchecker/intf/IMNSFormatError;>;")]

        public virtual List checkDocument(string docstr)
        {
            // The string is encoded as code page 866, matching the reader's CP866 line reads, and
            // is then checked like a file.
            reader = new MNSDocByteArrayReader(System.Text.Encoding.GetEncoding(866).GetBytes(docstr));
            return checkDocument();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override MNSFormatCache getSchemaCache()
        {
            // Overrides the base version, which asks the root checker; this object is its own
            // root.
            return this.schemaCache;
        }

        /// <summary> принудительное удаление уже загруженной библиотеки схем и ее перестройка.  загрузка библиотеки XSD-схем.</summary>
        /// <throws>  Exception </throws>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public virtual void updateFormatDescriptions()
        {
            schemaCache.reset();
        }

        public virtual void  fetchFormatDescription(string knd, string version)
        {
        }

        /// <summary> Метод необходим для проверки документа, хранящегося в передаваемом в параметре потоке, по позиции следующем
        /// за маркером начала документа.
        /// 
        /// </summary>
        /// <param name="reader">входной документ.
        /// </param>
        /// <returns>В виде списка - результат проверки.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Signature("(Lcom/rennefen/mns/formatchecker/util/MNSDocByteArrayReader;)Ljava/util/List<Lcom/rennefen/mns/formatchecker/intf/IMNSFormatError;>;")]

        public virtual List checkDocument(MNSDocByteArrayReader reader)
        {
            // Replaces the current reader and runs the full check, including header sniffing and
            // version dispatch.
            this.reader = reader;
            return checkDocument();
        }

        protected internal override GenericMNSFormChecker getDocChecker()
        {
            // Not reached from this class: its checkDocument override hands documents to the
            // delegate instead of using the base loop, which calls this method and readMainHeader.
            return null;
        }

        [IKVM.Attributes.Signature("(Ljava/util/List;)Lcom/rennefen/mns/formatchecker/util/CaseInsensitiveHashMap<Ljava/lang/String;>;")]

        protected internal override CaseInsensitiveHashMap readMainHeader(List log)
        {
            return null;
        }

        public virtual Scriptable getJsScope()
        {
            // Null until checkDocument reaches the Rhino setup; after that it holds the scope of
            // the latest check.
            return scope;
        }

        public virtual Context getJsContext()
        {
            // The context stays in this field after Context.exit, so once a check ends it refers
            // to an exited context.
            return context;
        }

        /// <returns> the xDescFolder
        /// </returns>
        public virtual string getxDescFolder()
        {
            return xDescFolder;
        }

        /// <summary>
        /// Set by checkDocument on each check and read back through getJsContext.
        /// </summary>
        protected internal Context context = null;
        protected internal Scriptable scope = null;
        protected internal string xDescFolder;
        /// <summary>
        /// Shared with delegate checkers through getSchemaCache.
        /// </summary>
        protected internal MNSFormatCache schemaCache = null;
	}
}
