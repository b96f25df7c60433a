/*
 * Runs Rhino JavaScript snippets on XML tag events, choosing each snippet by the bare tag name or
 * by the slash-joined path of enclosing tags. onOpenTag and onCloseTag store the current
 * attributes or tag text in fields just before executing. Scripts reach these fields through an
 * MNSJSChecker object, which enterContext builds around this checker and publishes in the scope as
 * jsChecker. enterContext must run before any tag event, because execute uses the context and
 * scope it sets. Lists of values loaded from .lov files are cached in a static map shared by every
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using IKVM.Attributes;

namespace com.rennefen.mns.xmlchecker
{
    public class MNSXMLScriptChecker : java.lang.Object
    {
        [Signature("Ljava/util/Set<Ljava/lang/String;>;")]
        protected internal java.util.Set importantTags;

        [Signature("Ljava/util/Map<Ljava/lang/String;Lcom/rennefen/mns/xmlchecker/MNSXMLTagScript;>;")]
        protected internal java.util.Map tagScripts;
        protected internal MNSXMLCheckerLoggerIntf logger;

        protected internal org.mozilla.javascript.Scriptable jsChecker;

        /// <summary>
        /// Rhino context entered by enterContext. It is null until then.
        /// </summary>
        protected internal org.mozilla.javascript.Context cx;

        protected internal org.mozilla.javascript.ScriptableObject scope;

        /// <summary>
        /// Attributes of the last open tag that had a begin script. They are never cleared, so
        /// after a tag without one they still hold the earlier tag's attributes.
        /// </summary>
        protected internal org.xml.sax.Attributes attrs;

        /// <summary>
        /// Text of the last closed tag that had an end script. Like attrs, it keeps its old value
        /// until the next such tag.
        /// </summary>
        protected internal string tagValue;

        protected internal MNSXMLFile xmlFile;


        [Signature("Ljava/util/Map<Ljava/lang/String;Ljava/util/Set;>;")]
        protected internal java.util.Map listsOfValues;

        /// <summary>
        /// Cache of .lov contents keyed by refName, shared by all instances and filled by
        /// loadGlobalLOV.
        /// </summary>
        [Signature("Ljava/util/Map<Ljava/lang/String;Ljava/util/Set<Ljava/lang/String;>;>;")]
        protected internal static java.util.Map globalLOVs;

        /// <summary>
        /// Returns the cached set for refName, or loads it from xDescPath + refName + ".lov". The
        /// parts are joined with no separator, so xDescPath must end with one: "lov/" and "codes"
        /// give "lov/codes.lov". Each line is trimmed before being added, so duplicates collapse
        /// and a blank line adds an empty string. If loading fails, the error goes to logger when
        /// one is given and null is returned. A failure before the set is stored caches nothing, so
        /// a later call reads the file again.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Synchronized)]
        [Signature("(Ljava/lang/String;Ljava/lang/String;Lcom/rennefen/mns/xmlchecker/MNSXMLCheckerLoggerIntf;)Ljava/util/Set<Ljava/lang/String;>;")]
        [LineNumberTable(new byte[] {
         159, 85, 172, 102, 109, 109, 128, 127, 13, 103,
         115, 105, 103, 105, 106, 139, 106, 255, 11, 72,
         229, 57, 130, 102, 191, 23, 135
      })]
        public static java.util.Set loadGlobalLOV(string refName, string xDescPath, MNSXMLCheckerLoggerIntf logger)
        {
            // All callers share one lock on the class, so the cache check and the load happen
            // together. A list is read at most once while it stays cached.
            lock (ikvm.@internal.ClassLiteral<MNSXMLScriptChecker>.Value)
            {
                java.util.Map globalLOVs = getGlobalLOVs();
                java.util.Set set = (java.util.Set)globalLOVs.get(refName);
                if (set != null)
                {
                    return set;
                }
                try
                {
                    java.io.File file = new java.io.File(xDescPath + refName + ".lov");
                    java.util.HashSet hashSet = new java.util.HashSet();
                    java.io.BufferedReader bufferedReader = new java.io.BufferedReader(new java.io.InputStreamReader(new java.io.FileInputStream(file)));
                    string line;
                    for (line = bufferedReader.readLine(); line != null; line = bufferedReader.readLine())
                    {
                        line = java.lang.String.instancehelper_trim(line);
                        hashSet.add(line);
                    }
                    globalLOVs.put(refName, hashSet);
                    bufferedReader.close();
                    return hashSet;
                }
                catch (global::System.Exception ex)
                {
                    java.lang.Exception e = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                    if (e == null)
                    {
                        throw;
                    }
                    if (logger != null)
                    {
                        logger.logSystemError("Ошибка загрузки глобального LOV " + refName + ": " + e.getMessage());
                    }
                    return null;
                }
            }
        }

        public virtual java.util.Set getImportantTags()
        {
            return this.importantTags;
        }

        /// <summary>
        /// Runs the begin script found by getTagScript, setting attrs just before it so the script
        /// can read them. If that script asks for more lookups and a bare-name entry exists, the
        /// full-path script runs next. If the path has no entry, the method stops.
        /// </summary>
        [Signature("(Ljava/lang/String;Ljava/util/List<Ljava/lang/String;>;Lorg/xml/sax/Attributes;)V")]
        [LineNumberTable(new byte[] {
         77, 105, 103, 135, 102, 103, 135, 107, 105, 103,
         135, 102, 103, 167
      })]
        public virtual void onOpenTag(string sName, java.util.List tagChain, org.xml.sax.Attributes attrs)
        {
            MNSXMLTagScript tagScript = this.getTagScript(sName, tagChain);
            if (tagScript == null)
            {
                return;
            }
            org.mozilla.javascript.Script onTagBeginScript = tagScript.getOnTagBeginScript();
            if (onTagBeginScript != null)
            {
                this.attrs = attrs;
                this.execute(onTagBeginScript);
            }
            // When a script found under the bare name asks for more lookups, the full-path script
            // runs too; without a bare-name entry getTagScript already returned the full-path one.
            if (tagScript.isLookUpMoreScripts() && this.tagScripts.get(sName) != null)
            {
                tagScript = this.getTagFullPathScript(sName, tagChain);
                if (tagScript == null)
                {
                    return;
                }
                onTagBeginScript = tagScript.getOnTagBeginScript();
                if (onTagBeginScript != null)
                {
                    this.attrs = attrs;
                    this.execute(onTagBeginScript);
                }
            }
        }

        /// <summary>
        /// Mirrors onOpenTag for end scripts, setting tagValue instead of attrs before each run.
        /// </summary>
        [Signature("(Ljava/lang/String;Ljava/util/List<Ljava/lang/String;>;Ljava/lang/String;)V")]
        [LineNumberTable(new byte[] {
         98, 105, 103, 135, 102, 103, 135, 107, 105, 103,
         135, 102, 167
      })]
        public virtual void onCloseTag(string sName, java.util.List tagChain, string tagValue)
        {
            MNSXMLTagScript tagScript = this.getTagScript(sName, tagChain);
            if (tagScript == null)
            {
                return;
            }
            org.mozilla.javascript.Script onTagEndScript = tagScript.getOnTagEndScript();
            if (onTagEndScript != null)
            {
                this.tagValue = tagValue;
                this.execute(onTagEndScript);
            }
            if (tagScript.isLookUpMoreScripts() && this.tagScripts.get(sName) != null)
            {
                tagScript = this.getTagFullPathScript(sName, tagChain);
                if (tagScript == null)
                {
                    return;
                }
                onTagEndScript = tagScript.getOnTagEndScript();
                if (onTagEndScript != null)
                {
                    this.tagValue = tagValue;
                    this.execute(onTagEndScript);
                }
            }
        }

        public virtual void setLogger(MNSXMLCheckerLoggerIntf logger)
        {
            this.logger = logger;
        }

        public virtual void setXmlFile(MNSXMLFile xmlFile)
        {
            this.xmlFile = xmlFile;
        }

        /// <summary>
        /// Context.enter binds the new Rhino context to the calling thread, so tag events and
        /// exitContext belong on that thread. defineClass registers MNSJSChecker as a script type,
        /// which newObject needs before it can construct one with this checker as its argument.
        /// </summary>
        [LineNumberTable(new byte[] {
         30, 107, 113, 112, 107, 125, 124
      })]
        [Throws(new string[] { "java.lang.Exception" })]
        public virtual void enterContext()
        {
            cx = org.mozilla.javascript.Context.enter();
            scope = cx.initStandardObjects();
            org.mozilla.javascript.ScriptableObject.defineClass(scope, ikvm.@internal.ClassLiteral<MNSJSChecker>.Value);
            jsChecker = cx.newObject(scope, "MNSJSChecker", new object[] { this });
            scope.put("jsChecker", scope, jsChecker);
        }

        public virtual void onStartChecking()
        {
        }

        public virtual void onFinishChecking()
        {
        }

        /// <summary>
        /// Exits only when enterContext has set cx. An exception from exit is logged through
        /// logger, which must be set by then.
        /// </summary>
        [LineNumberTable(new byte[] {
         40, 191, 18, 5, 97, 159, 11
      })]
        public virtual void exitContext()
        {
            try
            {
                if (cx != null)
                {
                    org.mozilla.javascript.Context.exit();
                }
            }
            catch (global::System.Exception ex)
            {
                java.lang.Exception e = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (e == null)
                {
                    throw;
                }
                logger.logSystemError("Ошибка выхода из контекста: " + e.getMessage());
            }
        }

        public virtual org.xml.sax.Attributes getAttrs()
        {
            return attrs;
        }

        public virtual string getTagValue()
        {
            return tagValue;
        }

        /// <summary>
        /// Puts a slash after every element of the file's current tag chain, so [a, b] gives
        /// "a/b/". Unlike the lookup keys in getTagScript, it ends with a slash and has no tag name
        /// appended.
        /// </summary>
        [LineNumberTable(new byte[] {
         160, 83, 104, 108, 126, 104, 108, 98
      })]
        public virtual string getCurrentFullPath()
        {
            java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder(50);
            java.util.List tagChain = xmlFile.getTagChain();
            java.util.Iterator iterator = tagChain.iterator();
            while (iterator.hasNext())
            {
                stringBuilder.append((string)iterator.next());
                stringBuilder.append("/");
            }
            return stringBuilder.toString();
        }

        public virtual MNSXMLFile getXmlFile()
        {
            return xmlFile;
        }

        [Signature("()Ljava/util/Map<Ljava/lang/String;Ljava/util/Set;>;")]
        public virtual java.util.Map getLOVs()
        {
            return listsOfValues;
        }

        [Signature("()Ljava/util/Map<Ljava/lang/String;Ljava/util/Set<Ljava/lang/String;>;>;")]
        public static java.util.Map getGlobalLOVs()
        {
            return globalLOVs;
        }

        /// <summary>
        /// Looks up the bare tag name first and builds a path key only when that misses. For tag c
        /// inside chain [a, b] the key is "a/b/c". A bare-name entry therefore wins over any path
        /// entry for that tag.
        /// </summary>
        [LineNumberTable(new byte[] {
         51, 114, 104, 104, 126, 104, 108, 98, 104, 136
      })]
        [Signature("(Ljava/lang/String;Ljava/util/List<Ljava/lang/String;>;)Lcom/rennefen/mns/xmlchecker/MNSXMLTagScript;")]
        public virtual MNSXMLTagScript getTagScript(string sName, java.util.List tagChain)
        {
            MNSXMLTagScript tagScript = (MNSXMLTagScript)tagScripts.get(sName);
            if (tagScript != null)
            {
                return tagScript;
            }
            java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder(50);
            java.util.Iterator iterator = tagChain.iterator();
            while (iterator.hasNext())
            {
                stringBuilder.append((string)iterator.next());
                stringBuilder.append("/");
            }
            stringBuilder.append(sName);
            string key = stringBuilder.toString();
            return (MNSXMLTagScript)tagScripts.get(key);
        }

        /// <summary>
        /// Runs script in the context and scope set by enterContext. Both are null before that
        /// call.
        /// </summary>
        [LineNumberTable(new byte[] {
         21, 147
      })]
        protected internal virtual void execute(org.mozilla.javascript.Script script)
        {
            script.exec(cx, scope);
        }

        /// <summary>
        /// Builds the same path key as getTagScript but skips the bare-name lookup. onOpenTag and
        /// onCloseTag use it to reach a path entry that a bare-name entry hides.
        /// </summary>
        [LineNumberTable(new byte[] {
         65, 104, 126, 104, 108, 98, 104, 135
      })]
        [Signature("(Ljava/lang/String;Ljava/util/List<Ljava/lang/String;>;)Lcom/rennefen/mns/xmlchecker/MNSXMLTagScript;")]
        public virtual MNSXMLTagScript getTagFullPathScript(string sName, java.util.List tagChain)
        {
            java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder(50);
            java.util.Iterator iterator = tagChain.iterator();
            while (iterator.hasNext())
            {
                stringBuilder.append((string)iterator.next());
                stringBuilder.append("/");
            }
            stringBuilder.append(sName);
            string key = stringBuilder.toString();
            return (MNSXMLTagScript)tagScripts.get(key);
        }

        /// <summary>
        /// Starts with empty collections for important tags, scripts and lists of values. The
        /// setters replace the first two by reference instead of copying them.
        /// </summary>
        [LineNumberTable(new byte[] {
         159, 179, 232, 47, 103, 103, 103, 103, 103, 103,
         103, 103, 103, 235, 73, 107, 107
      })]
        public MNSXMLScriptChecker()
        {
            importantTags = null;
            tagScripts = null;
            logger = null;
            jsChecker = null;
            cx = null;
            scope = null;
            attrs = null;
            tagValue = null;
            xmlFile = null;
            listsOfValues = new java.util.HashMap();
            importantTags = new java.util.HashSet();
            tagScripts = new java.util.HashMap();
        }

        public virtual void setImportantTags(java.util.Set importantTags)
        {
            this.importantTags = importantTags;
        }

        public virtual java.util.Map getTagScripts()
        {
            return tagScripts;
        }

        public virtual void setTagScripts(java.util.Map tagScripts)
        {
            this.tagScripts = tagScripts;
        }

        public virtual MNSXMLCheckerLoggerIntf getLogger()
        {
            return logger;
        }

        public virtual void reset()
        {
        }

        [LineNumberTable(168)]
        public virtual org.xml.sax.Locator getLocator()
        {
            return xmlFile.getDocLocator();
        }

        /// <summary>
        /// Returns what attrs holds for name, or null for an absent attribute. attrs must already
        /// have been set by an open-tag script run.
        /// </summary>
        [LineNumberTable(180)]
        public virtual string getAttrValue(string name)
        {
            return attrs.getValue(name);
        }

        /// <summary>
        /// Same lookup as getAttrValue, but an absent attribute comes back as an empty string.
        /// </summary>
        [LineNumberTable(new byte[] {
         160, 70, 109
      })]
        public virtual string getAttrValueSafe(string name)
        {
            string value = attrs.getValue(name);
            return value != null ? value : "";
        }

        /// <summary>
        /// Creates the shared LOV cache once per type, before any instance or static method uses
        /// it.
        /// </summary>
        [LineNumberTable(31)]
        static MNSXMLScriptChecker()
        {
            globalLOVs = new java.util.HashMap();
        }
    }
}
