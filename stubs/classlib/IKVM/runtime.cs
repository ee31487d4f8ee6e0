// Stand-in for IKVM's runtime as this program's compiled Java code uses it: the metadata
// attributes the files carry, ByteCodeHelper.MapException, and ikvm.internal's ClassLiteral,
// Serialization and CallerID.
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace IKVM.Attributes
{
    [Flags]
    public enum Modifiers : ushort
    {
        Public = 0x0001, Private = 0x0002, Protected = 0x0004, Static = 0x0008, Final = 0x0010,
        Synchronized = 0x0020, Volatile = 0x0040, Transient = 0x0080, Synthetic = 0x1000,
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class LineNumberTableAttribute : Attribute
    {
        public LineNumberTableAttribute(byte[] table) { }
        public LineNumberTableAttribute(ushort line) { }
    }
    [AttributeUsage(AttributeTargets.All)]
    public sealed class ImplementsAttribute : Attribute { public ImplementsAttribute(string[] interfaces) { } }
    [AttributeUsage(AttributeTargets.All)]
    public sealed class HideFromJavaAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)]
    public sealed class ThrowsAttribute : Attribute { public ThrowsAttribute(string[] classes) { } }
    [AttributeUsage(AttributeTargets.All)]
    public sealed class SignatureAttribute : Attribute { public SignatureAttribute(string signature) { } public SignatureAttribute(string[] signature) { } }
    [AttributeUsage(AttributeTargets.All)]
    public sealed class ModifiersAttribute : Attribute { public ModifiersAttribute(Modifiers modifiers) { } }
    [AttributeUsage(AttributeTargets.All)]
    public sealed class InnerClassAttribute : Attribute { public InnerClassAttribute(string innerClassName, Modifiers modifiers) { } }
    [AttributeUsage(AttributeTargets.All)]
    public sealed class SourceFileAttribute : Attribute { public SourceFileAttribute(string file) { } }
}

namespace IKVM.Runtime
{
    public static class ByteCodeHelper
    {
        public enum MapFlags { None = 0, NoRemapping = 1, Unused = 2 }

        /// <summary>
        /// The exception as the Java type a catch asks for: .NET faults become their Java
        /// counterparts; null when it is still not of that type, and the caller rethrows.
        /// </summary>
        public static T MapException<T>(Exception x, MapFlags mode) where T : Exception
        {
            Exception mapped = x;
            switch (x)
            {
                case java.lang.Throwable _: break;
                case NullReferenceException _: mapped = new java.lang.NullPointerException(); break;
                case IndexOutOfRangeException _: mapped = new java.lang.ArrayIndexOutOfBoundsException(x.Message); break;
                case ArgumentOutOfRangeException _: mapped = new java.lang.StringIndexOutOfBoundsException(x.Message); break;
                case InvalidCastException _: mapped = new java.lang.ClassCastException(x.Message); break;
                case DivideByZeroException _: mapped = new java.lang.ArithmeticException("/ by zero"); break;
                case FormatException _: mapped = new java.lang.NumberFormatException(x.Message); break;
                case System.Threading.ThreadInterruptedException _: mapped = new java.lang.InterruptedException(x.Message); break;
                case System.Net.Sockets.SocketException _: mapped = new java.net.SocketException(x.Message); break;
                case System.IO.IOException _: mapped = new java.io.IOException(x.Message); break;
            }
            return mapped as T;
        }
    }
}

namespace ikvm.@internal
{
    public static class ClassLiteral<T>
    {
        /// <summary>
        /// Every read makes a new Class, whereas Java gives each class a single Class object, so
        /// two reads here are never the same reference.
        /// </summary>
        public static java.lang.Class Value { get { return new java.lang.Class(typeof(T)); } }
    }

    public abstract class CallerID
    {
        protected internal CallerID() { }
    }

    /// <summary>Writes and reads an object's own fields, as Java serialization would.</summary>
    public static class Serialization
    {
        private static System.Collections.Generic.IEnumerable<FieldInfo> Fields(object obj)
        {
            for (Type t = obj.GetType(); t != null && t != typeof(java.lang.Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized) yield return f;
        }
        public static void writeObject(object obj, SerializationInfo info)
        {
            foreach (FieldInfo f in Fields(obj)) info.AddValue(f.DeclaringType.FullName + "." + f.Name, f.GetValue(obj), f.FieldType);
        }
        public static void readObject(object obj, SerializationInfo info)
        {
            foreach (FieldInfo f in Fields(obj)) f.SetValue(obj, info.GetValue(f.DeclaringType.FullName + "." + f.Name, f.FieldType));
        }
    }
}
