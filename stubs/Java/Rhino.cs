// Stand-in for the Rhino API (org.mozilla.javascript) handing on to the Jint script engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Jint;
using Jint.Native;
using Jint.Native.Object;
using Jint.Runtime.Interop;

namespace org.mozilla.javascript
{
    public interface Scriptable
    {
        void put(string name, Scriptable start, object value);
    }

    public interface Script
    {
        object exec(Context cx, Scriptable scope);
    }

    /// <summary>Rhino's host object base: the script sees its jsFunction_x methods as x.</summary>
    public abstract class ScriptableObject : java.lang.Object, Scriptable
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        ObjectInstance js;

        public abstract string getClassName();

        public virtual void put(string name, Scriptable start, object value) => properties[name] = value;

        /// <summary>Makes the class constructible by newObject under its getClassName().</summary>
        public static void defineClass(Scriptable scope, java.lang.Class clazz)
        {
            // This only registers the class for Context.newObject, keyed by the class name of a
            // throwaway instance. Rhino also defines a constructor property in the scope; this
            // does not, so a script cannot call new on the class.
            var prototype = (ScriptableObject)Activator.CreateInstance(clazz.type, true);
            TopScope.of(scope).classes[prototype.getClassName()] = clazz.type;
        }

        /// <summary>The script view of this object, made once per engine.</summary>
        internal ObjectInstance toJs(Engine engine)
        {
            // The script object is built once per engine and then reused, so properties put after
            // that are not seen by scripts, unlike Rhino, where put takes effect at once. Only
            // jsFunction_ methods are exposed, not Rhino's jsGet_ or jsSet_ properties.
            if (js != null && js.Engine == engine) return js;
            js = new ObjectInstance(engine) { Prototype = engine.Object.PrototypeObject, Extensible = true };
            foreach (MethodInfo m in GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Where(x => x.Name.StartsWith("jsFunction_")))
                js.FastAddProperty(m.Name.Substring(11), new ClrFunctionInstance(engine, (self, args) => call(engine, m, args)), true, false, true);
            foreach (var p in properties) js.FastAddProperty(p.Key, Context.toJs(engine, p.Value), true, true, true);
            return js;
        }

        JsValue call(Engine engine, MethodInfo m, JsValue[] args)
        {
            ParameterInfo[] ps = m.GetParameters();
            var values = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                object v = i < args.Length ? Context.fromJs(args[i]) : null;
                Type t = ps[i].ParameterType;
                if (v is Undefined) v = null;
                if (v != null && !t.IsInstanceOfType(v)) v = t == typeof(string) ? Context.toString(v) : engine.ClrTypeConverter.Convert(v, t, System.Globalization.CultureInfo.InvariantCulture);
                else if (v == null && t.IsValueType) v = Activator.CreateInstance(t);
                values[i] = v;
            }
            try
            {
                object result = m.Invoke(this, values);
                return m.ReturnType == typeof(void) ? JsValue.Undefined : Context.toJs(engine, result);
            }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }
    }

    /// <summary>The scope made by initStandardObjects: one Jint engine with the standard objects; what is put into it is a global of the scripts.</summary>
    sealed class TopScope : ScriptableObject
    {
        internal readonly Engine engine = new Engine();
        internal readonly Dictionary<string, Type> classes = new Dictionary<string, Type>();

        public override string getClassName() => "global";
        public override void put(string name, Scriptable start, object value) => engine.SetValue(name, Context.toJs(engine, value));

        /// <summary>
        /// Any scope not made by initStandardObjects is refused here, unlike Rhino, which accepts
        /// any Scriptable as a scope.
        /// </summary>
        internal static TopScope of(Scriptable scope) => scope as TopScope ?? throw new java.lang.IllegalArgumentException("Not a scope made by initStandardObjects");
    }

    /// <summary>Undefined, as Rhino returns it from a script.</summary>
    public sealed class Undefined
    {
        public static readonly object instance = new Undefined();
        Undefined() { }
    }

    public class RhinoException : java.lang.RuntimeException
    {
        public RhinoException(string message) : base(message) { }
    }

    public class EvaluatorException : RhinoException
    {
        public EvaluatorException(string message) : base(message) { }
    }

    public class EcmaError : RhinoException
    {
        public EcmaError(string message) : base(message) { }
    }

    /// <summary>An exception of a host method called from a script.</summary>
    public class WrappedException : EvaluatorException
    {
        public WrappedException(Exception wrapped, string source) : base("Wrapped " + (wrapped is java.lang.Throwable t ? t.GetType().FullName + (t.getMessage() != null ? ": " + t.getMessage() : "") : wrapped.ToString()) + source) { }
    }

    /// <summary>A script compiled once and run in any scope.</summary>
    sealed class CompiledScript : Script
    {
        readonly Jint.Parser.Ast.Program program;
        readonly string sourceName;
        readonly int lineno;
        internal CompiledScript(Jint.Parser.Ast.Program program, string sourceName, int lineno) { this.program = program; this.sourceName = sourceName; this.lineno = lineno; }

        /// <summary>
        /// cx is ignored; the engine comes from the scope alone.
        /// </summary>
        public object exec(Context cx, Scriptable scope)
        {
            Engine engine = TopScope.of(scope).engine;
            try { return Context.fromJs(engine.Execute(program).GetCompletionValue()); }
            catch (Jint.Runtime.JavaScriptException e) { throw new EcmaError(Jint.Runtime.TypeConverter.ToString(e.Error) + " (" + sourceName + "#" + (lineno + e.LineNumber - 1) + ")"); }
            catch (Exception e) when (e is Jint.Runtime.RecursionDepthOverflowException || e is Jint.Runtime.StatementsCountOverflowException || e is ArgumentException || e is InvalidOperationException)
            {
                throw new EvaluatorException(e.Message + " (" + sourceName + ")");
            }
            catch (Exception e) when (!(e is RhinoException) && !(e is OutOfMemoryException) && !(e is StackOverflowException))
            {
                throw new WrappedException(e, " (" + sourceName + ")");
            }
        }
    }

    /// <summary>The script context of the thread: enter and exit are counted.</summary>
    public class Context
    {
        [ThreadStatic] static Context current;
        int depth;

        public static Context enter()
        {
            if (current == null) current = new Context();
            current.depth++;
            return current;
        }

        public static void exit()
        {
            if (current == null) throw new java.lang.IllegalStateException("Calling Context.exit without previous Context.enter");
            if (--current.depth == 0) current = null;
        }

        public virtual ScriptableObject initStandardObjects() => new TopScope();

        /// <summary>A new object of a class given to defineClass: its parameterless constructor, then its jsConstructor with the arguments as they are.</summary>
        public virtual Scriptable newObject(Scriptable scope, string constructorName, object[] args)
        {
            TopScope top = TopScope.of(scope);
            if (!top.classes.TryGetValue(constructorName, out Type type)) throw new EcmaError("ReferenceError: \"" + constructorName + "\" is not defined.");
            var o = (ScriptableObject)Activator.CreateInstance(type, true);
            MethodInfo ctor = type.GetMethod("jsConstructor");
            try { ctor?.Invoke(o, ctor.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { throw new WrappedException(e.InnerException, ""); }
            return o;
        }

        /// <summary>
        /// securityDomain is ignored, unlike Rhino, which passes it to its security controller.
        /// </summary>
        public virtual Script compileString(string source, string sourceName, int lineno, object securityDomain)
        {
            try { return new CompiledScript(new Jint.Parser.JavaScriptParser().Parse(source, new Jint.Parser.ParserOptions { Source = sourceName }), sourceName, lineno); }
            catch (Jint.Parser.ParserException e) { throw new EvaluatorException(e.Description + " (" + sourceName + "#" + (lineno + e.LineNumber - 1) + ")"); }
        }

        public virtual object evaluateString(Scriptable scope, string source, string sourceName, int lineno, object securityDomain)
            => compileString(source, sourceName, lineno, securityDomain).exec(this, scope);

        /// <summary>ECMAScript ToString of a value a script returned.</summary>
        public static string toString(object value) => value == null ? "null" : value is string s ? s : Jint.Runtime.TypeConverter.ToString(toJs(null, value));

        /// <summary>ECMAScript ToBoolean of a value a script returned.</summary>
        public static bool toBoolean(object value) => value != null && Jint.Runtime.TypeConverter.ToBoolean(toJs(null, value));

        internal static JsValue toJs(Engine engine, object value)
        {
            switch (value)
            {
                case null: return JsValue.Null;
                case Undefined _: return JsValue.Undefined;
                case JsValue v: return v;
                case string s: return new JsValue(s);
                case bool b: return new JsValue(b);
                case double d: return new JsValue(d);
                case int i: return new JsValue(i);
                case ScriptableObject so when engine != null: return so.toJs(engine);
                default: return engine != null ? JsValue.FromObject(engine, value) : new JsValue(value.ToString());
            }
        }

        internal static object fromJs(JsValue v)
        {
            if (v == null || v.IsUndefined()) return Undefined.instance;
            if (v.IsNull()) return null;
            if (v.IsObject() && v.AsObject() is ObjectWrapper w) return w.Target;
            return v.ToObject();
        }
    }
}
