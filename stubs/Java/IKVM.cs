// Stand-in for the IKVM runtime helpers (IKVM.Runtime.ByteCodeHelper, IKVM.Attributes, ikvm.internal.ClassLiteral) used by IKVM-converted code.
using System;

namespace IKVM.Runtime
{
    public static class ByteCodeHelper
    {
        public enum MapFlags { None = 0, Unused = 1 }

        /// <summary>e itself when it is a T; the Java equivalent of the .NET exceptions IKVM remaps; null otherwise (the caller rethrows).</summary>
        public static T MapException<T>(Exception e, MapFlags flags) where T : Exception
        {
            if (e is T t) return t;
            java.lang.Throwable j = null;
            if (e is NullReferenceException) j = new java.lang.NullPointerException(null);
            else if (e is IndexOutOfRangeException) j = new java.lang.ArrayIndexOutOfBoundsException(e.Message);
            else if (e is InvalidCastException) j = new java.lang.ClassCastException(e.Message);
            else if (e is DivideByZeroException) j = new java.lang.ArithmeticException("/ by zero");
            else if (e is System.ArithmeticException && !(e is OverflowException)) j = new java.lang.ArithmeticException(e.Message);
            if (j == null) return null;
            j.origin = e;
            return j as T;
        }
    }
}

namespace IKVM.Attributes
{
    [Flags]
    public enum Modifiers { Public = 0x0001, Static = 0x0008, Synchronized = 0x0020 }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class SignatureAttribute : Attribute { public SignatureAttribute(string signature) { } }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class ThrowsAttribute : Attribute { public ThrowsAttribute(string[] classes) { } }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class ModifiersAttribute : Attribute { public ModifiersAttribute(Modifiers modifiers) { } }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class LineNumberTableAttribute : Attribute
    {
        public LineNumberTableAttribute(byte[] table) { }
        public LineNumberTableAttribute(ushort line) { }
    }
}

namespace ikvm.@internal
{
    /// <summary>The java.lang.Class of T, one object per T.</summary>
    public static class ClassLiteral<T>
    {
        public static readonly java.lang.Class Value = java.lang.Class.of(typeof(T));
    }
}
