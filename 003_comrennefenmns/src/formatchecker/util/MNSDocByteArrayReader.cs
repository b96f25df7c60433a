using System;

namespace com.rennefen.mns.formatchecker.util
{
    /// <summary>
    /// Построчное чтение файла формата ФНС (CP866) из массива байт. Строки кончаются LF, CR перед
    /// ним отбрасывается; getLineNum - номер последней прочитанной строки (0 в начале). Блоки
    /// разделяются строкой ###, форма кончается строкой @@@, файл - строкой ===.
    /// </summary>
    public class MNSDocByteArrayReader : java.lang.Object
    {
        protected internal static System.Text.Encoding cp866 = System.Text.Encoding.GetEncoding(866);
        protected internal byte[] content;
        protected internal int pos = 0, lineNum = 0, markPos = 0, markLineNum = 0;
        protected internal bool crlf = false, markCrlf = false;

        public MNSDocByteArrayReader(byte[] content)
        {
            this.content = content;
        }

        public virtual int getLineNum()
        {
            return lineNum;
        }

        /// <summary>Последняя прочитанная строка завершалась символами CR LF.</summary>
        public virtual bool endsWithCRLF()
        {
            return crlf;
        }

        public virtual string readLineCP866()
        {
            crlf = false;
            if (pos >= content.Length)
                return null;
            int start = pos;
            int end = Array.IndexOf(content, (byte)10, pos);
            if (end < 0)
                pos = end = content.Length;
            else
            {
                pos = end + 1;
                crlf = end > start && content[end - 1] == 13;
            }
            lineNum++;
            return cp866.GetString(content, start, end - start - (crlf ? 1 : 0));
        }

        public virtual string peekLineCP866()
        {
            int p = pos, n = lineNum;
            bool c = crlf;
            string s = readLineCP866();
            pos = p;
            lineNum = n;
            crlf = c;
            return s;
        }

        public virtual void mark()
        {
            markPos = pos;
            markLineNum = lineNum;
            markCrlf = crlf;
        }

        public virtual void reset()
        {
            pos = markPos;
            lineNum = markLineNum;
            crlf = markCrlf;
        }

        /// <summary>
        /// Следующий блок: строки до ### (он читается, но в блок не входит) или до @@@/=== (не читаются).
        /// Строка ### или @@@ в начале возвращается одна; перед === или в конце данных - пустой список.
        /// </summary>
        public virtual java.util.List readNextBlock()
        {
            java.util.List block = new java.util.ArrayList();
            string s = peekLineCP866();
            if (s == null || s == "===")
                return block;
            if (s == "###" || s == "@@@")
            {
                block.add(readLineCP866());
                return block;
            }
            while ((s = peekLineCP866()) != null && s != "@@@" && s != "===")
            {
                readLineCP866();
                if (s == "###")
                    break;
                block.add(s);
            }
            return block;
        }

        /// <summary>Реквизиты заголовка формы (блок в текущей позиции), без сдвига позиции.</summary>
        public virtual CaseInsensitiveHashMap sniffFormHeader()
        {
            int p = pos, n = lineNum;
            bool c = crlf;
            java.util.List block = readNextBlock();
            pos = p;
            lineNum = n;
            crlf = c;
            CaseInsensitiveHashMap map = new CaseInsensitiveHashMap();
            for (int i = 0; i < block.size(); i++)
            {
                MNSReqAndValue rv = new MNSReqAndValue((string)block.get(i));
                map.put(rv.getName(), rv.getValue());
            }
            return map;
        }

        /// <summary>Реквизиты заголовка файла (первый блок), без сдвига позиции.</summary>
        public virtual CaseInsensitiveHashMap sniffMainHeader()
        {
            return sniffFormHeader();
        }

        /// <summary>Пропускает остаток формы до @@@ включительно; останавливается перед === и (формат 3) перед заголовком следующей формы.</summary>
        public virtual void skipTillNextHeader(bool format3)
        {
            string s;
            while ((s = peekLineCP866()) != null && s != "===" && !(format3 && startsWithIgnoreCase(s, "КНД:")))
            {
                readLineCP866();
                if (s == "@@@")
                    break;
            }
        }

        public static bool startsWithIgnoreCase(string s, string prefix)
        {
            return s != null && s.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
        }
    }
}
