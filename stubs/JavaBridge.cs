// Stand-in for Mono.Android's Java bridge (Android.Runtime, Java.Lang) that the Chartboost binding
// in 002 calls, and for the Chartboost Java model types that 002 names but does not hold.
// There is no Java VM here: JNIEnv hands out class, method and field ids, remembers which Java
// member each id names, prints each call by that name and answers false, 0 or null.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public enum JniHandleOwnership { DoNotTransfer, TransferLocalRef }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { }
        public RegisterAttribute(string name, string signature, string connector) { }
        public bool DoNotGenerateAcw { get; set; }
    }

    public struct JValue
    {
        public readonly long Value;
        public JValue(bool value) { Value = value ? 1 : 0; }
        public JValue(int value) { Value = value; }
        public JValue(IntPtr value) { Value = (long)value; }
        public JValue(IJavaObject value) { Value = value == null ? 0 : (long)value.Handle; }
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// Hands back the same delegate. Mono.Android wraps it so that a managed exception thrown
        /// in the callback is passed on to the Java side.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) { return dlg; }
    }

    public static class CharSequence
    {
        public static string[] ArrayToStringArray(Java.Lang.ICharSequence[] array)
        {
            if (array == null) return null;
            return Array.ConvertAll(array, c => c?.ToString());
        }
    }

    public static unsafe class JNIEnv
    {
        static readonly Dictionary<IntPtr, string> names = new Dictionary<IntPtr, string>();
        static readonly Dictionary<string, IntPtr> ids = new Dictionary<string, IntPtr>();
        static long next = 0x1000;

        /// <summary>The Java name the id stands for, as handed out by FindClass or Get*ID.</summary>
        public static string NameOf(IntPtr id)
        {
            lock (names) return names.TryGetValue(id, out var n) ? n : "?";
        }

        static IntPtr Id(string name)
        {
            lock (names)
            {
                if (!ids.TryGetValue(name, out var id))
                {
                    id = new IntPtr(next++);
                    ids[name] = id;
                    names[id] = name;
                }
                return id;
            }
        }

        static void Call(string kind, IntPtr method)
        {
            Console.WriteLine("[java] " + kind + " " + NameOf(method));
        }

        public static IntPtr FindClass(string name, ref IntPtr cache)
        {
            if (cache == IntPtr.Zero) cache = Id(name);
            return cache;
        }
        public static IntPtr GetStaticMethodID(IntPtr klass, string name, string sig) { return Id(NameOf(klass) + "." + name + sig); }
        public static IntPtr GetMethodID(IntPtr klass, string name, string sig) { return Id(NameOf(klass) + "." + name + sig); }
        public static IntPtr GetStaticFieldID(IntPtr klass, string name, string sig) { return Id(NameOf(klass) + "." + name); }
        public static IntPtr GetStaticObjectField(IntPtr klass, IntPtr field) { Call("get", field); return IntPtr.Zero; }

        public static bool CallStaticBooleanMethod(IntPtr klass, IntPtr method) { Call("call", method); return false; }
        public static bool CallStaticBooleanMethod(IntPtr klass, IntPtr method, JValue* args) { Call("call", method); return false; }
        public static void CallStaticVoidMethod(IntPtr klass, IntPtr method) { Call("call", method); }
        public static void CallStaticVoidMethod(IntPtr klass, IntPtr method, JValue* args) { Call("call", method); }
        public static IntPtr CallStaticObjectMethod(IntPtr klass, IntPtr method) { Call("call", method); return IntPtr.Zero; }
        public static IntPtr CallStaticObjectMethod(IntPtr klass, IntPtr method, JValue* args) { Call("call", method); return IntPtr.Zero; }
        public static bool CallBooleanMethod(IntPtr obj, IntPtr method) { Call("call", method); return false; }
        public static bool CallBooleanMethod(IntPtr obj, IntPtr method, JValue* args) { Call("call", method); return false; }
        public static int CallIntMethod(IntPtr obj, IntPtr method) { Call("call", method); return 0; }
        public static void CallVoidMethod(IntPtr obj, IntPtr method) { Call("call", method); }
        public static void CallVoidMethod(IntPtr obj, IntPtr method, JValue* args) { Call("call", method); }
        public static void CallNonvirtualVoidMethod(IntPtr obj, IntPtr klass, IntPtr method) { Call("call", method); }
        public static void CallNonvirtualVoidMethod(IntPtr obj, IntPtr klass, IntPtr method, JValue* args) { Call("call", method); }
        public static bool CallNonvirtualBooleanMethod(IntPtr obj, IntPtr klass, IntPtr method, JValue* args) { Call("call", method); return false; }

        /// <summary>
        /// No Java string is made here: NewString gives a zero handle and GetString gives null,
        /// where Mono.Android converts between .NET and Java strings.
        /// </summary>
        public static IntPtr NewString(string text) { return IntPtr.Zero; }
        public static void DeleteLocalRef(IntPtr handle) { }
        public static string GetString(IntPtr handle, JniHandleOwnership transfer) { return null; }
        public static Array GetArray(IntPtr handle, JniHandleOwnership transfer, Type elementType) { return null; }

        /// <summary>
        /// Gives a zero handle instead of a new Java object.
        /// </summary>
        public static IntPtr StartCreateInstance(Type type, string sig, params JValue[] args) { return IntPtr.Zero; }
        public static IntPtr StartCreateInstance(IntPtr klass, IntPtr ctor, params JValue[] args) { return IntPtr.Zero; }
        public static void FinishCreateInstance(IntPtr handle, string sig, params JValue[] args) { }
        public static void FinishCreateInstance(IntPtr handle, IntPtr klass, IntPtr ctor, params JValue[] args) { }
    }
}

namespace Java.Lang
{
    using Android.Runtime;

    public class Object : IJavaObject
    {
        IntPtr handle;
        public Object() { }
        protected Object(IntPtr javaReference, JniHandleOwnership transfer) { handle = javaReference; }
        public IntPtr Handle { get { return handle; } }
        protected virtual IntPtr ThresholdClass { get { return IntPtr.Zero; } }
        protected virtual Type ThresholdType { get { return GetType(); } }
        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) { handle = value; }
        /// <summary>
        /// Gives null for any handle, where Mono.Android gives the managed wrapper of that Java
        /// object.
        /// </summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject { return null; }
        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject { return null; }
        /// <summary>
        /// Releases nothing, while Mono.Android's Dispose drops the Java reference the object
        /// holds.
        /// </summary>
        public void Dispose() { }
    }

    public class Throwable : Exception, IJavaObject
    {
        public IntPtr Handle { get { return IntPtr.Zero; } }
        public void Dispose() { }
    }

    public class Enum : Object
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public sealed class Boolean : Object { }

    public interface ICharSequence : IJavaObject { }

    public sealed class Class : Object
    {
        public Type Type { get; private set; }
        /// <summary>
        /// Only records the .NET type. Mono.Android looks up the Java class registered for it.
        /// </summary>
        public static Class FromType(Type type) { return new Class { Type = type }; }
    }
}

namespace Com.Chartboost.Sdk.Libraries
{
    public static class CBLogging
    {
        public sealed class Level : Java.Lang.Object { }
    }
}

namespace Com.Chartboost.Sdk.Privacy.Model
{
    public interface IDataUseConsent : Android.Runtime.IJavaObject { }
}

namespace Com.Chartboost.Sdk.Model
{
    public static class CBError
    {
        public sealed class CBImpressionError : Java.Lang.Object { }
        public sealed class CBClickError : Java.Lang.Object { }
    }
}
