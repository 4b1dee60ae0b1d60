/*
 * Binds a Java callback class into .NET so that managed subclasses receive its events and can call
 * its Java implementations through the base methods. Each Java method has three parts here: a
 * delegate getter named in the Register attribute and built on first use, a static n_ entry point
 * that Java calls through that delegate, and a public virtual method that a subclass overrides. A
 * call from Java goes from the getter's delegate to the entry point, which finds the managed
 * object from the JNI handle, converts the string and error arguments, and calls the virtual
 * method. A call from .NET goes through shared helpers that cache method IDs in static fields,
 * pass a Java string, and pick a virtual or nonvirtual JNI call by comparing the runtime type with
 * ThresholdType.
 */
using System;
using Android.Runtime;

namespace Com.Chartboost.Sdk
{
    /// <summary>
    /// Binds this type to the named Java class. DoNotGenerateAcw means the build generates no Java
    /// wrapper for this type itself, so the existing Java class named here is used as it is.
    /// </summary>
    [Register("com/chartboost/sdk/ChartboostDelegate", DoNotGenerateAcw = true)]
    public abstract class ChartboostDelegate : Java.Lang.Object
    {
        /// <summary>
        /// JNI method descriptor used by many members. Argument types sit in the parentheses and
        /// the return type follows, so this one means a single java.lang.String argument and a void
        /// result.
        /// </summary>
        const string LocationVoid = "(Ljava/lang/String;)V";
        /// <summary>
        /// The same String argument with Z, the JNI code for a boolean result. The should...
        /// callbacks use it because their answer goes back to Java.
        /// </summary>
        const string LocationBoolean = "(Ljava/lang/String;)Z";
        /// <summary>
        /// A String, then I (a Java int), with a void result. Only DidCompleteRewardedVideo uses
        /// it, and it passes the reward count as the second argument.
        /// </summary>
        const string LocationRewardVoid = "(Ljava/lang/String;I)V";
        /// <summary>
        /// A String plus a CBImpressionError, the class nested in CBError. JNI writes a nested
        /// class with $, so a dot in its place would make the method lookup fail.
        /// </summary>
        const string ImpressionErrorVoid = "(Ljava/lang/String;Lcom/chartboost/sdk/Model/CBError$CBImpressionError;)V";
        /// <summary>
        /// Like the impression descriptor, but with the nested CBClickError type. Only
        /// DidFailToRecordClick uses it.
        /// </summary>
        const string ClickErrorVoid = "(Ljava/lang/String;Lcom/chartboost/sdk/Model/CBError$CBClickError;)V";

        /// <summary>
        /// Cached class handle. FindClass fills it through the ref parameter in class_ref the first
        /// time, and later reads reuse it.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// Method ID of the Java no-argument constructor. The constructor branch that creates the
        /// Java class directly looks it up once.
        /// </summary>
        static IntPtr id_ctor;

        /// <summary>
        /// Each Java callback has a pair of statics. The cb_ delegate is built once by its Handler
        /// getter for calls from Java into .NET. The id_ method ID is looked up once by
        /// EnsureMethodId for calls from .NET into Java. Each stays null or zero until that
        /// direction is first used.
        /// </summary>
        static Delegate cb_didCacheInPlay_Ljava_lang_String_;
        static IntPtr id_didCacheInPlay_Ljava_lang_String_;
        static Delegate cb_didCacheInterstitial_Ljava_lang_String_;
        static IntPtr id_didCacheInterstitial_Ljava_lang_String_;
        static Delegate cb_didCacheMoreApps_Ljava_lang_String_;
        static IntPtr id_didCacheMoreApps_Ljava_lang_String_;
        static Delegate cb_didCacheRewardedVideo_Ljava_lang_String_;
        static IntPtr id_didCacheRewardedVideo_Ljava_lang_String_;
        static Delegate cb_didClickInterstitial_Ljava_lang_String_;
        static IntPtr id_didClickInterstitial_Ljava_lang_String_;
        static Delegate cb_didClickMoreApps_Ljava_lang_String_;
        static IntPtr id_didClickMoreApps_Ljava_lang_String_;
        static Delegate cb_didClickRewardedVideo_Ljava_lang_String_;
        static IntPtr id_didClickRewardedVideo_Ljava_lang_String_;
        static Delegate cb_didCloseInterstitial_Ljava_lang_String_;
        static IntPtr id_didCloseInterstitial_Ljava_lang_String_;
        static Delegate cb_didCloseMoreApps_Ljava_lang_String_;
        static IntPtr id_didCloseMoreApps_Ljava_lang_String_;
        static Delegate cb_didCloseRewardedVideo_Ljava_lang_String_;
        static IntPtr id_didCloseRewardedVideo_Ljava_lang_String_;
        static Delegate cb_didCompleteInterstitial_Ljava_lang_String_;
        static IntPtr id_didCompleteInterstitial_Ljava_lang_String_;
        static Delegate cb_didCompleteRewardedVideo_Ljava_lang_String_I;
        static IntPtr id_didCompleteRewardedVideo_Ljava_lang_String_I;
        static Delegate cb_didDismissInterstitial_Ljava_lang_String_;
        static IntPtr id_didDismissInterstitial_Ljava_lang_String_;
        static Delegate cb_didDismissMoreApps_Ljava_lang_String_;
        static IntPtr id_didDismissMoreApps_Ljava_lang_String_;
        static Delegate cb_didDismissRewardedVideo_Ljava_lang_String_;
        static IntPtr id_didDismissRewardedVideo_Ljava_lang_String_;
        static Delegate cb_didDisplayInterstitial_Ljava_lang_String_;
        static IntPtr id_didDisplayInterstitial_Ljava_lang_String_;
        static Delegate cb_didDisplayMoreApps_Ljava_lang_String_;
        static IntPtr id_didDisplayMoreApps_Ljava_lang_String_;
        static Delegate cb_didDisplayRewardedVideo_Ljava_lang_String_;
        static IntPtr id_didDisplayRewardedVideo_Ljava_lang_String_;
        static Delegate cb_didFailToLoadInPlay_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_;
        static IntPtr id_didFailToLoadInPlay_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_;
        static Delegate cb_didFailToLoadInterstitial_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_;
        static IntPtr id_didFailToLoadInterstitial_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_;
        static Delegate cb_didFailToLoadMoreApps_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_;
        static IntPtr id_didFailToLoadMoreApps_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_;
        static Delegate cb_didFailToLoadRewardedVideo_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_;
        static IntPtr id_didFailToLoadRewardedVideo_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_;
        static Delegate cb_didFailToRecordClick_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBClickError_;
        static IntPtr id_didFailToRecordClick_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBClickError_;
        /// <summary>
        /// didInitialize takes no arguments. Its pair is the only one whose names carry no
        /// descriptor suffix, and its delegate has just the environment and object pointers.
        /// </summary>
        static Delegate cb_didInitialize;
        static IntPtr id_didInitialize;
        static Delegate cb_shouldDisplayInterstitial_Ljava_lang_String_;
        static IntPtr id_shouldDisplayInterstitial_Ljava_lang_String_;
        static Delegate cb_shouldDisplayMoreApps_Ljava_lang_String_;
        static IntPtr id_shouldDisplayMoreApps_Ljava_lang_String_;
        static Delegate cb_shouldDisplayRewardedVideo_Ljava_lang_String_;
        static IntPtr id_shouldDisplayRewardedVideo_Ljava_lang_String_;
        static Delegate cb_shouldRequestInterstitial_Ljava_lang_String_;
        static IntPtr id_shouldRequestInterstitial_Ljava_lang_String_;
        static Delegate cb_shouldRequestMoreApps_Ljava_lang_String_;
        static IntPtr id_shouldRequestMoreApps_Ljava_lang_String_;
        static Delegate cb_willDisplayInterstitial_Ljava_lang_String_;
        static IntPtr id_willDisplayInterstitial_Ljava_lang_String_;
        static Delegate cb_willDisplayVideo_Ljava_lang_String_;
        static IntPtr id_willDisplayVideo_Ljava_lang_String_;

        /// <summary>
        /// Resolves the Java class on every read. FindClass gets the cache field by reference, so
        /// the lookup runs only while that field is still zero.
        /// </summary>
        internal static IntPtr class_ref => JNIEnv.FindClass("com/chartboost/sdk/ChartboostDelegate", ref java_class_handle);

        /// <summary>
        /// The Java class whose implementations the nonvirtual calls target when a managed subclass
        /// calls a base method.
        /// </summary>
        protected override IntPtr ThresholdClass => class_ref;

        /// <summary>
        /// The call helpers compare this with GetType(). Equality means the object is exactly this
        /// type. Otherwise it is a subclass, and base calls must avoid Java's virtual dispatch.
        /// </summary>
        protected override Type ThresholdType => typeof(ChartboostDelegate);

        /// <summary>
        /// Wraps a Java object that already exists. transfer says whether this wrapper takes over
        /// the JNI reference it is given.
        /// </summary>
        protected ChartboostDelegate(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Public constructor that creates the Java peer. The base call leaves the handle empty,
        /// and the body then creates one in one of two ways, depending on the runtime type.
        /// </summary>
        [Register(".ctor", "()V", "")]
        public ChartboostDelegate() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means a Java object is already attached to this wrapper, so no
            // second one is created.
            if (Handle != IntPtr.Zero)
                return;

            // For a subclass, such as a class MyDelegate deriving from this one, the Java object
            // must be an instance of that subclass's own Java type so that Java callbacks reach
            // its overrides. The managed type and the no-argument descriptor are what identify it.
            if (GetType() != typeof(ChartboostDelegate))
            {
                // StartCreateInstance returns a local reference, and TransferLocalRef makes this
                // wrapper take it over. The handle is set before FinishCreateInstance runs the
                // constructor with the same no-argument descriptor.
                SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V", Array.Empty<JValue>()), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, "()V", Array.Empty<JValue>());
                return;
            }

            // This branch creates an instance of the Java class itself. It calls by method ID, so
            // the constructor ID is fetched once and cached in id_ctor.
            if (id_ctor == IntPtr.Zero)
                id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor, Array.Empty<JValue>()), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor, Array.Empty<JValue>());
        }

        /// <summary>
        /// Maps the raw this pointer from a Java callback to its managed wrapper. DoNotTransfer
        /// leaves the JNI reference owned by the Java call that passed it in.
        /// </summary>
        static ChartboostDelegate GetInstance(IntPtr jnienv, IntPtr nativeThis)
            => GetObject<ChartboostDelegate>(jnienv, nativeThis, JniHandleOwnership.DoNotTransfer);

        /// <summary>
        /// Converts a Java string reference to a .NET string without taking ownership of the
        /// reference. Every location and uri argument that arrives from Java passes through here.
        /// </summary>
        static string GetText(IntPtr nativeText)
            => JNIEnv.GetString(nativeText, JniHandleOwnership.DoNotTransfer);

        /// <summary>
        /// Looks up a method ID only while the cached value is zero. It writes through ref, so the
        /// caller's own static id_ field keeps the result for later calls.
        /// </summary>
        static void EnsureMethodId(ref IntPtr methodId, string name, string signature)
        {
            if (methodId == IntPtr.Zero)
                methodId = JNIEnv.GetMethodID(class_ref, name, signature);
        }

        /// <summary>
        /// Shared void dispatcher for the one-argument and two-argument helpers. args must point to
        /// JValues in the order and number that the descriptor declares.
        /// </summary>
        unsafe void CallVoid(IntPtr methodId, string name, string signature, JValue* args)
        {
            // For the exact type this makes a normal virtual JNI call. For a subclass it makes a
            // nonvirtual call on ThresholdClass, which runs the Java base implementation that
            // base.Method() in an override has to reach. A virtual call there would dispatch back
            // into the managed override. The nonvirtual path looks up its method ID on every call
            // rather than using the cached one.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, methodId, args);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, name, signature), args);
        }

        /// <summary>
        /// Calls from .NET into Java for callbacks that take one string, such as DidCacheInPlay.
        /// The order is: make sure the method ID exists, wrap text as a Java string, make the call,
        /// then release the string.
        /// </summary>
        unsafe void InvokeVoid(ref IntPtr methodId, string name, string signature, string text)
        {
            EnsureMethodId(ref methodId, name, signature);
            // Creates a JNI local reference that this method owns. The finally block deletes it,
            // so repeated calls do not pile up local references.
            IntPtr nativeText = JNIEnv.NewString(text);
            try
            {
                // The argument array lives on the stack only for the length of the synchronous JNI
                // call below. No heap array is allocated.
                JValue* args = stackalloc JValue[1];
                args[0] = new JValue(nativeText);
                CallVoid(methodId, name, signature, args);
            }
            finally
            {
                // Runs even if the Java call throws, so the string's local reference is released
                // on every path.
                JNIEnv.DeleteLocalRef(nativeText);
            }
        }

        /// <summary>
        /// Two-argument form. The string goes first, and second arrives already packed as a JValue:
        /// an int for the reward callback, or an object reference for the error callbacks.
        /// </summary>
        unsafe void InvokeVoid(ref IntPtr methodId, string name, string signature, string text, JValue second)
        {
            EnsureMethodId(ref methodId, name, signature);
            IntPtr nativeText = JNIEnv.NewString(text);
            try
            {
                JValue* args = stackalloc JValue[2];
                args[0] = new JValue(nativeText);
                // The slots must follow the descriptor order: string in slot 0, then the int or
                // error object in slot 1.
                args[1] = second;
                CallVoid(methodId, name, signature, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeText);
            }
        }

        /// <summary>
        /// Like InvokeVoid, but returns the Java method's boolean. The should... members use it, so
        /// an override that calls base gets the Java implementation's answer.
        /// </summary>
        unsafe bool InvokeBoolean(ref IntPtr methodId, string name, string signature, string text)
        {
            EnsureMethodId(ref methodId, name, signature);
            IntPtr nativeText = JNIEnv.NewString(text);
            try
            {
                JValue* args = stackalloc JValue[1];
                args[0] = new JValue(nativeText);
                // Returning from inside the try still runs the finally below, so the string
                // reference is deleted after the result has been read.
                if (GetType() == ThresholdType)
                    return JNIEnv.CallBooleanMethod(Handle, methodId, args);
                // The same subclass rule as in CallVoid, written out again here because CallVoid
                // handles only void methods.
                return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, name, signature), args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeText);
            }
        }

        /// <summary>
        /// Connector named in the Register attribute of DidCacheInPlay. It returns the delegate
        /// bound to the Java callback, building it from n_DidCacheInPlay only while the cb_ field
        /// is still null.
        /// </summary>
        static Delegate GetDidCacheInPlay_Ljava_lang_String_Handler()
        {
            if (cb_didCacheInPlay_Ljava_lang_String_ == null)
                cb_didCacheInPlay_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_DidCacheInPlay_Ljava_lang_String_));
            return cb_didCacheInPlay_Ljava_lang_String_;
        }

        /// <summary>
        /// Entry point that Java reaches. It looks up the managed object from nativeThis and
        /// converts the string before the virtual call, so an override receives ordinary .NET
        /// values.
        /// </summary>
        static void n_DidCacheInPlay_Ljava_lang_String_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation)
            => GetInstance(jnienv, nativeThis).DidCacheInPlay(GetText(nativeLocation));

        /// <summary>
        /// Whether called directly or as base.DidCacheInPlay from an override, this forwards to the
        /// Java method of the same name through InvokeVoid.
        /// </summary>
        [Register("didCacheInPlay", LocationVoid, "GetDidCacheInPlay_Ljava_lang_String_Handler")]
        public virtual void DidCacheInPlay(string location)
            => InvokeVoid(ref id_didCacheInPlay_Ljava_lang_String_, "didCacheInPlay", LocationVoid, location);

        /// <summary>
        /// The same build-once pattern for didCacheInterstitial. A second request returns the
        /// cached delegate instead of creating another.
        /// </summary>
        static Delegate GetDidCacheInterstitial_Ljava_lang_String_Handler()
        {
            if (cb_didCacheInterstitial_Ljava_lang_String_ == null)
                cb_didCacheInterstitial_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_DidCacheInterstitial_Ljava_lang_String_));
            return cb_didCacheInterstitial_Ljava_lang_String_;
        }

        /// <summary>
        /// If Java calls didCacheInterstitial with "Default", GetText yields "Default", and the
        /// DidCacheInterstitial override on the resolved object runs with it.
        /// </summary>
        static void n_DidCacheInterstitial_Ljava_lang_String_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation)
            => GetInstance(jnienv, nativeThis).DidCacheInterstitial(GetText(nativeLocation));

        /// <summary>
        /// The Register name and descriptor must match the Java method exactly. They bind the
        /// connector, and InvokeVoid uses the same two strings to look up the method ID.
        /// </summary>
        [Register("didCacheInterstitial", LocationVoid, "GetDidCacheInterstitial_Ljava_lang_String_Handler")]
        public virtual void DidCacheInterstitial(string location)
            => InvokeVoid(ref id_didCacheInterstitial_Ljava_lang_String_, "didCacheInterstitial", LocationVoid, location);

        /// <summary>
        /// Connector for didCacheMoreApps. Like every single-string callback, its delegate is an
        /// Action of three IntPtr values: environment, object and string.
        /// </summary>
        static Delegate GetDidCacheMoreApps_Ljava_lang_String_Handler()
        {
            if (cb_didCacheMoreApps_Ljava_lang_String_ == null)
                cb_didCacheMoreApps_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_DidCacheMoreApps_Ljava_lang_String_));
            return cb_didCacheMoreApps_Ljava_lang_String_;
        }

        /// <summary>
        /// Takes the managed object and location from the pointers Java passes, then dispatches
        /// virtually to whichever override the object's type supplies.
        /// </summary>
        static void n_DidCacheMoreApps_Ljava_lang_String_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation)
            => GetInstance(jnienv, nativeThis).DidCacheMoreApps(GetText(nativeLocation));

        /// <summary>
        /// id_didCacheMoreApps_Ljava_lang_String_ goes by ref, so only the first call pays for the
        /// method lookup.
        /// </summary>
        [Register("didCacheMoreApps", LocationVoid, "GetDidCacheMoreApps_Ljava_lang_String_Handler")]
        public virtual void DidCacheMoreApps(string location)
            => InvokeVoid(ref id_didCacheMoreApps_Ljava_lang_String_, "didCacheMoreApps", LocationVoid, location);

        /// <summary>
        /// Connector for didCacheRewardedVideo. Once built, the delegate stays referenced from the
        /// static field for the life of the type.
        /// </summary>
        static Delegate GetDidCacheRewardedVideo_Ljava_lang_String_Handler()
        {
            if (cb_didCacheRewardedVideo_Ljava_lang_String_ == null)
                cb_didCacheRewardedVideo_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_DidCacheRewardedVideo_Ljava_lang_String_));
            return cb_didCacheRewardedVideo_Ljava_lang_String_;
        }

        /// <summary>
        /// Converts the location only after resolving the instance, the same order as the other
        /// single-string entry points.
        /// </summary>
        static void n_DidCacheRewardedVideo_Ljava_lang_String_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation)
            => GetInstance(jnienv, nativeThis).DidCacheRewardedVideo(GetText(nativeLocation));

        /// <summary>
        /// Default behavior forwards to the Java method, so an override that still wants that
        /// behavior must call base.
        /// </summary>
        [Register("didCacheRewardedVideo", LocationVoid, "GetDidCacheRewardedVideo_Ljava_lang_String_Handler")]
        public virtual void DidCacheRewardedVideo(string location)
            => InvokeVoid(ref id_didCacheRewardedVideo_Ljava_lang_String_, "didCacheRewardedVideo", LocationVoid, location);

        /// <summary>
        /// Returns the cached click delegate, creating it from n_DidClickInterstitial on the first
        /// request.
        /// </summary>
        static Delegate GetDidClickInterstitial_Ljava_lang_String_Handler()
        {
            if (cb_didClickInterstitial_Ljava_lang_String_ == null)
                cb_didClickInterstitial_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_DidClickInterstitial_Ljava_lang_String_));
            return cb_didClickInterstitial_Ljava_lang_String_;
        }

        /// <summary>
        /// nativeThis is a reference owned by the Java caller, which is why GetInstance does not
        /// take it over.
        /// </summary>
        static void n_DidClickInterstitial_Ljava_lang_String_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation)
            => GetInstance(jnienv, nativeThis).DidClickInterstitial(GetText(nativeLocation));

        /// <summary>
        /// If a subclass leaves this method alone, a Java callback that reaches it through the
        /// entry point is passed to the Java base implementation by the nonvirtual call in
        /// CallVoid.
        /// </summary>
        [Register("didClickInterstitial", LocationVoid, "GetDidClickInterstitial_Ljava_lang_String_Handler")]
        public virtual void DidClickInterstitial(string location)
            => InvokeVoid(ref id_didClickInterstitial_Ljava_lang_String_, "didClickInterstitial", LocationVoid, location);

        /// <summary>
        /// Click connector for the more-apps callback, with the same null check guarding a single
        /// build.
        /// </summary>
        static Delegate GetDidClickMoreApps_Ljava_lang_String_Handler()
        {
            if (cb_didClickMoreApps_Ljava_lang_String_ == null)
                cb_didClickMoreApps_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_DidClickMoreApps_Ljava_lang_String_));
            return cb_didClickMoreApps_Ljava_lang_String_;
        }

        /// <summary>
        /// The value the override receives is the converted string, not the JNI pointer, so it
        /// stays valid after the callback returns.
        /// </summary>
        static void n_DidClickMoreApps_Ljava_lang_String_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation)
            => GetInstance(jnienv, nativeThis).DidClickMoreApps(GetText(nativeLocation));

        /// <summary>
        /// Same forwarding rule as the other click callbacks: the Java method is looked up by the
        /// name and LocationVoid shown in the attribute.
        /// </summary>
        [Register("didClickMoreApps", LocationVoid, "GetDidClickMoreApps_Ljava_lang_String_Handler")]
        public virtual void DidClickMoreApps(string location)
            => InvokeVoid(ref id_didClickMoreApps_Ljava_lang_String_, "didClickMoreApps", LocationVoid, location);

        /// <summary>
        /// Click connector for rewarded video. Its Action shape matches the one-string descriptor.
        /// </summary>
        static Delegate GetDidClickRewardedVideo_Ljava_lang_String_Handler()
        {
            if (cb_didClickRewardedVideo_Ljava_lang_String_ == null)
                cb_didClickRewardedVideo_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_DidClickRewardedVideo_Ljava_lang_String_));
            return cb_didClickRewardedVideo_Ljava_lang_String_;
        }

        /// <summary>
        /// Resolves the instance and location, then runs the rewarded-video click override.
        /// </summary>
        static void n_DidClickRewardedVideo_Ljava_lang_String_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation)
            => GetInstance(jnienv, nativeThis).DidClickRewardedVideo(GetText(nativeLocation));

        /// <summary>
        /// Calls Java's didClickRewardedVideo with the location wrapped as a Java string, which is
        /// released again before returning.
        /// </summary>
        [Register("didClickRewardedVideo", LocationVoid, "GetDidClickRewardedVideo_Ljava_lang_String_Handler")]
        public virtual void DidClickRewardedVideo(string location)
            => InvokeVoid(ref id_didClickRewardedVideo_Ljava_lang_String_, "didClickRewardedVideo", LocationVoid, location);

        /// <summary>
        /// Close connector for interstitials. The cb_ field is written only on the first call.
        /// </summary>
        static Delegate GetDidCloseInterstitial_Ljava_lang_String_Handler()
        {
            if (cb_didCloseInterstitial_Ljava_lang_String_ == null)
                cb_didCloseInterstitial_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_DidCloseInterstitial_Ljava_lang_String_));
            return cb_didCloseInterstitial_Ljava_lang_String_;
        }

        /// <summary>
        /// Java's closing of an interstitial arrives here and is handed to the virtual method with
        /// the converted location.
        /// </summary>
        static void n_DidCloseInterstitial_Ljava_lang_String_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation)
            => GetInstance(jnienv, nativeThis).DidCloseInterstitial(GetText(nativeLocation));

        /// <summary>
        /// The method ID goes into id_didCloseInterstitial_Ljava_lang_String_ on first use, and
        /// later calls reuse it.
        /// </summary>
        [Register("didCloseInterstitial", LocationVoid, "GetDidCloseInterstitial_Ljava_lang_String_Handler")]
        public virtual void DidCloseInterstitial(string location)
            => InvokeVoid(ref id_didCloseInterstitial_Ljava_lang_String_, "didCloseInterstitial", LocationVoid, location);

        /// <summary>
        /// Close connector for more apps, built once from its entry point.
        /// </summary>
        static Delegate GetDidCloseMoreApps_Ljava_lang_String_Handler()
        {
            if (cb_didCloseMoreApps_Ljava_lang_String_ == null)
                cb_didCloseMoreApps_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_DidCloseMoreApps_Ljava_lang_String_));
            return cb_didCloseMoreApps_Ljava_lang_String_;
        }

        /// <summary>
        /// Same translation step as the other close callbacks: the object from nativeThis, and the
        /// text from nativeLocation.
        /// </summary>
        static void n_DidCloseMoreApps_Ljava_lang_String_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation)
            => GetInstance(jnienv, nativeThis).DidCloseMoreApps(GetText(nativeLocation));

        /// <summary>
        /// Forwards a close event for more apps to Java through the one-string helper.
        /// </summary>
        [Register("didCloseMoreApps", LocationVoid, "GetDidCloseMoreApps_Ljava_lang_String_Handler")]
        public virtual void DidCloseMoreApps(string location)
            => InvokeVoid(ref id_didCloseMoreApps_Ljava_lang_String_, "didCloseMoreApps", LocationVoid, location);

        /// <summary>
        /// Close connector for rewarded video.
        /// </summary>
        static Delegate GetDidCloseRewardedVideo_Ljava_lang_String_Handler()
        {
            if (cb_didCloseRewardedVideo_Ljava_lang_String_ == null)
                cb_didCloseRewardedVideo_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_DidCloseRewardedVideo_Ljava_lang_String_));
            return cb_didCloseRewardedVideo_Ljava_lang_String_;
        }

        /// <summary>
        /// Resolves the managed wrapper and calls its DidCloseRewardedVideo override with the
        /// location string.
        /// </summary>
        static void n_DidCloseRewardedVideo_Ljava_lang_String_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation)
            => GetInstance(jnienv, nativeThis).DidCloseRewardedVideo(GetText(nativeLocation));

        /// <summary>
        /// Forwards to Java's didCloseRewardedVideo, choosing the virtual or nonvirtual call by
        /// runtime type.
        /// </summary>
        [Register("didCloseRewardedVideo", LocationVoid, "GetDidCloseRewardedVideo_Ljava_lang_String_Handler")]
        public virtual void DidCloseRewardedVideo(string location)
            => InvokeVoid(ref id_didCloseRewardedVideo_Ljava_lang_String_, "didCloseRewardedVideo", LocationVoid, location);

        /// <summary>
        /// Completion connector for interstitials. It takes one string, unlike the rewarded
        /// completion below.
        /// </summary>
        static Delegate GetDidCompleteInterstitial_Ljava_lang_String_Handler()
        {
            if (cb_didCompleteInterstitial_Ljava_lang_String_ == null)
                cb_didCompleteInterstitial_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_DidCompleteInterstitial_Ljava_lang_String_));
            return cb_didCompleteInterstitial_Ljava_lang_String_;
        }

        /// <summary>
        /// Passes only the location. Interstitial completion carries no reward value.
        /// </summary>
        static void n_DidCompleteInterstitial_Ljava_lang_String_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation)
            => GetInstance(jnienv, nativeThis).DidCompleteInterstitial(GetText(nativeLocation));

        /// <summary>
        /// Uses LocationVoid, so a single JValue is built for the string.
        /// </summary>
        [Register("didCompleteInterstitial", LocationVoid, "GetDidCompleteInterstitial_Ljava_lang_String_Handler")]
        public virtual void DidCompleteInterstitial(string location)
            => InvokeVoid(ref id_didCompleteInterstitial_Ljava_lang_String_, "didCompleteInterstitial", LocationVoid, location);

        static Delegate GetDidCompleteRewardedVideo_Ljava_lang_String_IHandler()
        {
            if (cb_didCompleteRewardedVideo_Ljava_lang_String_I == null)
                cb_didCompleteRewardedVideo_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, int>(n_DidCompleteRewardedVideo_Ljava_lang_String_I));
            return cb_didCompleteRewardedVideo_Ljava_lang_String_I;
        }

        /// <summary>
        /// The int arrives as a plain value, not a reference, so it is passed on unchanged and only
        /// the location needs converting. A reward of 10 at location "Level" reaches the override
        /// as ("Level", 10).
        /// </summary>
        static void n_DidCompleteRewardedVideo_Ljava_lang_String_I(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation, int reward)
            => GetInstance(jnienv, nativeThis).DidCompleteRewardedVideo(GetText(nativeLocation), reward);

        [Register("didCompleteRewardedVideo", LocationRewardVoid, "GetDidCompleteRewardedVideo_Ljava_lang_String_IHandler")]
        public virtual void DidCompleteRewardedVideo(string location, int reward)
            => InvokeVoid(ref id_didCompleteRewardedVideo_Ljava_lang_String_I, "didCompleteRewardedVideo", LocationRewardVoid, location, new JValue(reward));

        /// <summary>
        /// Dismiss connector for interstitials, cached after it is first built.
        /// </summary>
        static Delegate GetDidDismissInterstitial_Ljava_lang_String_Handler()
        {
            if (cb_didDismissInterstitial_Ljava_lang_String_ == null)
                cb_didDismissInterstitial_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_DidDismissInterstitial_Ljava_lang_String_));
            return cb_didDismissInterstitial_Ljava_lang_String_;
        }

        /// <summary>
        /// Turns Java's dismiss call into a managed virtual call on the resolved instance.
        /// </summary>
        static void n_DidDismissInterstitial_Ljava_lang_String_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation)
            => GetInstance(jnienv, nativeThis).DidDismissInterstitial(GetText(nativeLocation));

        /// <summary>
        /// Forwards the dismiss event to Java with the location string.
        /// </summary>
        [Register("didDismissInterstitial", LocationVoid, "GetDidDismissInterstitial_Ljava_lang_String_Handler")]
        public virtual void DidDismissInterstitial(string location)
            => InvokeVoid(ref id_didDismissInterstitial_Ljava_lang_String_, "didDismissInterstitial", LocationVoid, location);

        /// <summary>
        /// Dismiss connector for more apps.
        /// </summary>
        static Delegate GetDidDismissMoreApps_Ljava_lang_String_Handler()
        {
            if (cb_didDismissMoreApps_Ljava_lang_String_ == null)
                cb_didDismissMoreApps_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_DidDismissMoreApps_Ljava_lang_String_));
            return cb_didDismissMoreApps_Ljava_lang_String_;
        }

        /// <summary>
        /// Looks up the wrapper from nativeThis and passes the converted location to
        /// DidDismissMoreApps.
        /// </summary>
        static void n_DidDismissMoreApps_Ljava_lang_String_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation)
            => GetInstance(jnienv, nativeThis).DidDismissMoreApps(GetText(nativeLocation));

        /// <summary>
        /// Base implementation that calls Java's didDismissMoreApps, used when a subclass calls
        /// base or has no override.
        /// </summary>
        [Register("didDismissMoreApps", LocationVoid, "GetDidDismissMoreApps_Ljava_lang_String_Handler")]
        public virtual void DidDismissMoreApps(string location)
            => InvokeVoid(ref id_didDismissMoreApps_Ljava_lang_String_, "didDismissMoreApps", LocationVoid, location);

        /// <summary>
        /// Dismiss connector for rewarded video.
        /// </summary>
        static Delegate GetDidDismissRewardedVideo_Ljava_lang_String_Handler()
        {
            if (cb_didDismissRewardedVideo_Ljava_lang_String_ == null)
                cb_didDismissRewardedVideo_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_DidDismissRewardedVideo_Ljava_lang_String_));
            return cb_didDismissRewardedVideo_Ljava_lang_String_;
        }

        /// <summary>
        /// Entry point for Java's dismiss event for rewarded video.
        /// </summary>
        static void n_DidDismissRewardedVideo_Ljava_lang_String_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation)
            => GetInstance(jnienv, nativeThis).DidDismissRewardedVideo(GetText(nativeLocation));

        /// <summary>
        /// Sends the dismiss event back through InvokeVoid, which frees the temporary Java string
        /// afterwards.
        /// </summary>
        [Register("didDismissRewardedVideo", LocationVoid, "GetDidDismissRewardedVideo_Ljava_lang_String_Handler")]
        public virtual void DidDismissRewardedVideo(string location)
            => InvokeVoid(ref id_didDismissRewardedVideo_Ljava_lang_String_, "didDismissRewardedVideo", LocationVoid, location);

        /// <summary>
        /// Display connector for interstitials.
        /// </summary>
        static Delegate GetDidDisplayInterstitial_Ljava_lang_String_Handler()
        {
            if (cb_didDisplayInterstitial_Ljava_lang_String_ == null)
                cb_didDisplayInterstitial_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_DidDisplayInterstitial_Ljava_lang_String_));
            return cb_didDisplayInterstitial_Ljava_lang_String_;
        }

        /// <summary>
        /// Resolves the instance, then calls DidDisplayInterstitial with the location text.
        /// </summary>
        static void n_DidDisplayInterstitial_Ljava_lang_String_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation)
            => GetInstance(jnienv, nativeThis).DidDisplayInterstitial(GetText(nativeLocation));

        /// <summary>
        /// Forwards to Java's didDisplayInterstitial, looking up the method ID only once.
        /// </summary>
        [Register("didDisplayInterstitial", LocationVoid, "GetDidDisplayInterstitial_Ljava_lang_String_Handler")]
        public virtual void DidDisplayInterstitial(string location)
            => InvokeVoid(ref id_didDisplayInterstitial_Ljava_lang_String_, "didDisplayInterstitial", LocationVoid, location);

        /// <summary>
        /// Display connector for more apps.
        /// </summary>
        static Delegate GetDidDisplayMoreApps_Ljava_lang_String_Handler()
        {
            if (cb_didDisplayMoreApps_Ljava_lang_String_ == null)
                cb_didDisplayMoreApps_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_DidDisplayMoreApps_Ljava_lang_String_));
            return cb_didDisplayMoreApps_Ljava_lang_String_;
        }

        /// <summary>
        /// Passes Java's display event for more apps to the managed override.
        /// </summary>
        static void n_DidDisplayMoreApps_Ljava_lang_String_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation)
            => GetInstance(jnienv, nativeThis).DidDisplayMoreApps(GetText(nativeLocation));

        /// <summary>
        /// Base forwarding for the more-apps display event.
        /// </summary>
        [Register("didDisplayMoreApps", LocationVoid, "GetDidDisplayMoreApps_Ljava_lang_String_Handler")]
        public virtual void DidDisplayMoreApps(string location)
            => InvokeVoid(ref id_didDisplayMoreApps_Ljava_lang_String_, "didDisplayMoreApps", LocationVoid, location);

        /// <summary>
        /// Display connector for rewarded video.
        /// </summary>
        static Delegate GetDidDisplayRewardedVideo_Ljava_lang_String_Handler()
        {
            if (cb_didDisplayRewardedVideo_Ljava_lang_String_ == null)
                cb_didDisplayRewardedVideo_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_DidDisplayRewardedVideo_Ljava_lang_String_));
            return cb_didDisplayRewardedVideo_Ljava_lang_String_;
        }

        /// <summary>
        /// Entry point that hands the converted location to DidDisplayRewardedVideo.
        /// </summary>
        static void n_DidDisplayRewardedVideo_Ljava_lang_String_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation)
            => GetInstance(jnienv, nativeThis).DidDisplayRewardedVideo(GetText(nativeLocation));

        /// <summary>
        /// Forwards to Java. For a subclass, the call is nonvirtual on ThresholdClass.
        /// </summary>
        [Register("didDisplayRewardedVideo", LocationVoid, "GetDidDisplayRewardedVideo_Ljava_lang_String_Handler")]
        public virtual void DidDisplayRewardedVideo(string location)
            => InvokeVoid(ref id_didDisplayRewardedVideo_Ljava_lang_String_, "didDisplayRewardedVideo", LocationVoid, location);

        /// <summary>
        /// Load-failure connectors take four IntPtr values: environment, object, the location
        /// string and the error object.
        /// </summary>
        static Delegate GetDidFailToLoadInPlay_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_Handler()
        {
            if (cb_didFailToLoadInPlay_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_ == null)
                cb_didFailToLoadInPlay_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, IntPtr>(n_DidFailToLoadInPlay_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_));
            return cb_didFailToLoadInPlay_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_;
        }

        static void n_DidFailToLoadInPlay_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation, IntPtr nativeError)
        {
            // The steps run in order: instance, then location, then error. GetObject with
            // DoNotTransfer wraps the Java error without taking over the reference the caller
            // owns.
            ChartboostDelegate instance = GetInstance(jnienv, nativeThis);
            string location = GetText(nativeLocation);
            Model.CBError.CBImpressionError error = GetObject<Model.CBError.CBImpressionError>(nativeError, JniHandleOwnership.DoNotTransfer);
            instance.DidFailToLoadInPlay(location, error);
        }

        /// <summary>
        /// new JValue(error) passes the error wrapper's Java reference as the second argument,
        /// where ImpressionErrorVoid expects a CBImpressionError.
        /// </summary>
        [Register("didFailToLoadInPlay", ImpressionErrorVoid, "GetDidFailToLoadInPlay_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_Handler")]
        public virtual void DidFailToLoadInPlay(string location, Model.CBError.CBImpressionError error)
            => InvokeVoid(ref id_didFailToLoadInPlay_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_, "didFailToLoadInPlay", ImpressionErrorVoid, location, new JValue(error));

        /// <summary>
        /// Load-failure connector for interstitials, built once like the rest.
        /// </summary>
        static Delegate GetDidFailToLoadInterstitial_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_Handler()
        {
            if (cb_didFailToLoadInterstitial_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_ == null)
                cb_didFailToLoadInterstitial_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, IntPtr>(n_DidFailToLoadInterstitial_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_));
            return cb_didFailToLoadInterstitial_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_;
        }

        static void n_DidFailToLoadInterstitial_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation, IntPtr nativeError)
        {
            // Same three conversions as the in-play failure, and the error is again wrapped as
            // CBImpressionError.
            ChartboostDelegate instance = GetInstance(jnienv, nativeThis);
            string location = GetText(nativeLocation);
            Model.CBError.CBImpressionError error = GetObject<Model.CBError.CBImpressionError>(nativeError, JniHandleOwnership.DoNotTransfer);
            instance.DidFailToLoadInterstitial(location, error);
        }

        /// <summary>
        /// The second argument is an object reference, not a primitive, so the two-argument helper
        /// carries it in slot 1 after the location.
        /// </summary>
        [Register("didFailToLoadInterstitial", ImpressionErrorVoid, "GetDidFailToLoadInterstitial_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_Handler")]
        public virtual void DidFailToLoadInterstitial(string location, Model.CBError.CBImpressionError error)
            => InvokeVoid(ref id_didFailToLoadInterstitial_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_, "didFailToLoadInterstitial", ImpressionErrorVoid, location, new JValue(error));

        /// <summary>
        /// Load-failure connector for more apps.
        /// </summary>
        static Delegate GetDidFailToLoadMoreApps_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_Handler()
        {
            if (cb_didFailToLoadMoreApps_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_ == null)
                cb_didFailToLoadMoreApps_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, IntPtr>(n_DidFailToLoadMoreApps_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_));
            return cb_didFailToLoadMoreApps_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_;
        }

        static void n_DidFailToLoadMoreApps_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation, IntPtr nativeError)
        {
            // Converts the object, location and error, then calls DidFailToLoadMoreApps on the
            // resolved instance.
            ChartboostDelegate instance = GetInstance(jnienv, nativeThis);
            string location = GetText(nativeLocation);
            Model.CBError.CBImpressionError error = GetObject<Model.CBError.CBImpressionError>(nativeError, JniHandleOwnership.DoNotTransfer);
            instance.DidFailToLoadMoreApps(location, error);
        }

        /// <summary>
        /// Forwards the failure and its error object to Java's didFailToLoadMoreApps.
        /// </summary>
        [Register("didFailToLoadMoreApps", ImpressionErrorVoid, "GetDidFailToLoadMoreApps_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_Handler")]
        public virtual void DidFailToLoadMoreApps(string location, Model.CBError.CBImpressionError error)
            => InvokeVoid(ref id_didFailToLoadMoreApps_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_, "didFailToLoadMoreApps", ImpressionErrorVoid, location, new JValue(error));

        /// <summary>
        /// Load-failure connector for rewarded video.
        /// </summary>
        static Delegate GetDidFailToLoadRewardedVideo_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_Handler()
        {
            if (cb_didFailToLoadRewardedVideo_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_ == null)
                cb_didFailToLoadRewardedVideo_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, IntPtr>(n_DidFailToLoadRewardedVideo_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_));
            return cb_didFailToLoadRewardedVideo_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_;
        }

        static void n_DidFailToLoadRewardedVideo_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation, IntPtr nativeError)
        {
            // Builds the managed error wrapper before the call, so the override receives a typed
            // CBImpressionError rather than a raw pointer.
            ChartboostDelegate instance = GetInstance(jnienv, nativeThis);
            string location = GetText(nativeLocation);
            Model.CBError.CBImpressionError error = GetObject<Model.CBError.CBImpressionError>(nativeError, JniHandleOwnership.DoNotTransfer);
            instance.DidFailToLoadRewardedVideo(location, error);
        }

        /// <summary>
        /// Forwards the rewarded-video load failure to Java with the same descriptor as the other
        /// impression errors.
        /// </summary>
        [Register("didFailToLoadRewardedVideo", ImpressionErrorVoid, "GetDidFailToLoadRewardedVideo_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_Handler")]
        public virtual void DidFailToLoadRewardedVideo(string location, Model.CBError.CBImpressionError error)
            => InvokeVoid(ref id_didFailToLoadRewardedVideo_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBImpressionError_, "didFailToLoadRewardedVideo", ImpressionErrorVoid, location, new JValue(error));

        /// <summary>
        /// Click-failure connector. Here the Java method's first argument is named uri rather than
        /// location, but it is still a java.lang.String.
        /// </summary>
        static Delegate GetDidFailToRecordClick_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBClickError_Handler()
        {
            if (cb_didFailToRecordClick_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBClickError_ == null)
                cb_didFailToRecordClick_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBClickError_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, IntPtr>(n_DidFailToRecordClick_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBClickError_));
            return cb_didFailToRecordClick_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBClickError_;
        }

        /// <summary>
        /// Same order as the load failures, but the error is wrapped as CBClickError to match
        /// ClickErrorVoid.
        /// </summary>
        static void n_DidFailToRecordClick_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBClickError_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeUri, IntPtr nativeError)
        {
            ChartboostDelegate instance = GetInstance(jnienv, nativeThis);
            string uri = GetText(nativeUri);
            Model.CBError.CBClickError error = GetObject<Model.CBError.CBClickError>(nativeError, JniHandleOwnership.DoNotTransfer);
            instance.DidFailToRecordClick(uri, error);
        }

        /// <summary>
        /// Passes the uri and the click error to Java. The descriptor used is ClickErrorVoid, not
        /// ImpressionErrorVoid.
        /// </summary>
        [Register("didFailToRecordClick", ClickErrorVoid, "GetDidFailToRecordClick_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBClickError_Handler")]
        public virtual void DidFailToRecordClick(string uri, Model.CBError.CBClickError error)
            => InvokeVoid(ref id_didFailToRecordClick_Ljava_lang_String_Lcom_chartboost_sdk_Model_CBError_CBClickError_, "didFailToRecordClick", ClickErrorVoid, uri, new JValue(error));

        /// <summary>
        /// The delegate for the argument-less didInitialize has only the environment and object
        /// pointers.
        /// </summary>
        static Delegate GetDidInitializeHandler()
        {
            if (cb_didInitialize == null)
                cb_didInitialize = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr>(n_DidInitialize));
            return cb_didInitialize;
        }

        /// <summary>
        /// No arguments to convert. It only resolves the instance and calls its override.
        /// </summary>
        static void n_DidInitialize(IntPtr jnienv, IntPtr nativeThis)
            => GetInstance(jnienv, nativeThis).DidInitialize();

        /// <summary>
        /// Does not use the helpers, because they all pass a string first. There is no argument
        /// array to build and no local reference to free.
        /// </summary>
        [Register("didInitialize", "()V", "GetDidInitializeHandler")]
        public virtual void DidInitialize()
        {
            EnsureMethodId(ref id_didInitialize, "didInitialize", "()V");
            // The same exact-type test as in CallVoid. A subclass reaches the Java base
            // implementation by a nonvirtual call, with the method ID looked up each time.
            if (GetType() == ThresholdType)
            {
                JNIEnv.CallVoidMethod(Handle, id_didInitialize);
                return;
            }
            JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "didInitialize", "()V"));
        }

        /// <summary>
        /// Boolean callbacks use Func with a bool result, so the value an override returns goes
        /// back to Java as the answer of shouldDisplayInterstitial.
        /// </summary>
        static Delegate GetShouldDisplayInterstitial_Ljava_lang_String_Handler()
        {
            if (cb_shouldDisplayInterstitial_Ljava_lang_String_ == null)
                cb_shouldDisplayInterstitial_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, bool>(n_ShouldDisplayInterstitial_Ljava_lang_String_));
            return cb_shouldDisplayInterstitial_Ljava_lang_String_;
        }

        /// <summary>
        /// Returns whatever the override returns. Without an override, the base method below asks
        /// the Java implementation.
        /// </summary>
        static bool n_ShouldDisplayInterstitial_Ljava_lang_String_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation)
            => GetInstance(jnienv, nativeThis).ShouldDisplayInterstitial(GetText(nativeLocation));

        /// <summary>
        /// Goes through InvokeBoolean, so the Java answer comes back here and the temporary string
        /// is still freed.
        /// </summary>
        [Register("shouldDisplayInterstitial", LocationBoolean, "GetShouldDisplayInterstitial_Ljava_lang_String_Handler")]
        public virtual bool ShouldDisplayInterstitial(string location)
            => InvokeBoolean(ref id_shouldDisplayInterstitial_Ljava_lang_String_, "shouldDisplayInterstitial", LocationBoolean, location);

        /// <summary>
        /// Boolean connector for more-apps display, built once.
        /// </summary>
        static Delegate GetShouldDisplayMoreApps_Ljava_lang_String_Handler()
        {
            if (cb_shouldDisplayMoreApps_Ljava_lang_String_ == null)
                cb_shouldDisplayMoreApps_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, bool>(n_ShouldDisplayMoreApps_Ljava_lang_String_));
            return cb_shouldDisplayMoreApps_Ljava_lang_String_;
        }

        /// <summary>
        /// Java's question arrives here, and the converted location is passed to the override,
        /// whose bool is returned.
        /// </summary>
        static bool n_ShouldDisplayMoreApps_Ljava_lang_String_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation)
            => GetInstance(jnienv, nativeThis).ShouldDisplayMoreApps(GetText(nativeLocation));

        /// <summary>
        /// Default answer comes from Java's shouldDisplayMoreApps.
        /// </summary>
        [Register("shouldDisplayMoreApps", LocationBoolean, "GetShouldDisplayMoreApps_Ljava_lang_String_Handler")]
        public virtual bool ShouldDisplayMoreApps(string location)
            => InvokeBoolean(ref id_shouldDisplayMoreApps_Ljava_lang_String_, "shouldDisplayMoreApps", LocationBoolean, location);

        /// <summary>
        /// Boolean connector for rewarded-video display.
        /// </summary>
        static Delegate GetShouldDisplayRewardedVideo_Ljava_lang_String_Handler()
        {
            if (cb_shouldDisplayRewardedVideo_Ljava_lang_String_ == null)
                cb_shouldDisplayRewardedVideo_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, bool>(n_ShouldDisplayRewardedVideo_Ljava_lang_String_));
            return cb_shouldDisplayRewardedVideo_Ljava_lang_String_;
        }

        /// <summary>
        /// Returns the override's decision for rewarded video to the Java caller.
        /// </summary>
        static bool n_ShouldDisplayRewardedVideo_Ljava_lang_String_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation)
            => GetInstance(jnienv, nativeThis).ShouldDisplayRewardedVideo(GetText(nativeLocation));

        /// <summary>
        /// Asks the Java implementation when no subclass override replaces this.
        /// </summary>
        [Register("shouldDisplayRewardedVideo", LocationBoolean, "GetShouldDisplayRewardedVideo_Ljava_lang_String_Handler")]
        public virtual bool ShouldDisplayRewardedVideo(string location)
            => InvokeBoolean(ref id_shouldDisplayRewardedVideo_Ljava_lang_String_, "shouldDisplayRewardedVideo", LocationBoolean, location);

        /// <summary>
        /// Boolean connector for interstitial requests.
        /// </summary>
        static Delegate GetShouldRequestInterstitial_Ljava_lang_String_Handler()
        {
            if (cb_shouldRequestInterstitial_Ljava_lang_String_ == null)
                cb_shouldRequestInterstitial_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, bool>(n_ShouldRequestInterstitial_Ljava_lang_String_));
            return cb_shouldRequestInterstitial_Ljava_lang_String_;
        }

        /// <summary>
        /// Passes the location to ShouldRequestInterstitial and returns its result to Java.
        /// </summary>
        static bool n_ShouldRequestInterstitial_Ljava_lang_String_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation)
            => GetInstance(jnienv, nativeThis).ShouldRequestInterstitial(GetText(nativeLocation));

        /// <summary>
        /// Base answer from Java's shouldRequestInterstitial, through the shared boolean helper.
        /// </summary>
        [Register("shouldRequestInterstitial", LocationBoolean, "GetShouldRequestInterstitial_Ljava_lang_String_Handler")]
        public virtual bool ShouldRequestInterstitial(string location)
            => InvokeBoolean(ref id_shouldRequestInterstitial_Ljava_lang_String_, "shouldRequestInterstitial", LocationBoolean, location);

        /// <summary>
        /// Boolean connector for more-apps requests.
        /// </summary>
        static Delegate GetShouldRequestMoreApps_Ljava_lang_String_Handler()
        {
            if (cb_shouldRequestMoreApps_Ljava_lang_String_ == null)
                cb_shouldRequestMoreApps_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, bool>(n_ShouldRequestMoreApps_Ljava_lang_String_));
            return cb_shouldRequestMoreApps_Ljava_lang_String_;
        }

        /// <summary>
        /// Returns the managed decision for a more-apps request.
        /// </summary>
        static bool n_ShouldRequestMoreApps_Ljava_lang_String_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation)
            => GetInstance(jnienv, nativeThis).ShouldRequestMoreApps(GetText(nativeLocation));

        /// <summary>
        /// Forwards to Java's shouldRequestMoreApps with the LocationBoolean descriptor.
        /// </summary>
        [Register("shouldRequestMoreApps", LocationBoolean, "GetShouldRequestMoreApps_Ljava_lang_String_Handler")]
        public virtual bool ShouldRequestMoreApps(string location)
            => InvokeBoolean(ref id_shouldRequestMoreApps_Ljava_lang_String_, "shouldRequestMoreApps", LocationBoolean, location);

        /// <summary>
        /// Connector for the event sent before an interstitial is displayed. It is a void callback,
        /// unlike the should... questions.
        /// </summary>
        static Delegate GetWillDisplayInterstitial_Ljava_lang_String_Handler()
        {
            if (cb_willDisplayInterstitial_Ljava_lang_String_ == null)
                cb_willDisplayInterstitial_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_WillDisplayInterstitial_Ljava_lang_String_));
            return cb_willDisplayInterstitial_Ljava_lang_String_;
        }

        /// <summary>
        /// Resolves the instance and passes the location to WillDisplayInterstitial.
        /// </summary>
        static void n_WillDisplayInterstitial_Ljava_lang_String_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation)
            => GetInstance(jnienv, nativeThis).WillDisplayInterstitial(GetText(nativeLocation));

        /// <summary>
        /// Forwards the event to Java through the one-string void helper.
        /// </summary>
        [Register("willDisplayInterstitial", LocationVoid, "GetWillDisplayInterstitial_Ljava_lang_String_Handler")]
        public virtual void WillDisplayInterstitial(string location)
            => InvokeVoid(ref id_willDisplayInterstitial_Ljava_lang_String_, "willDisplayInterstitial", LocationVoid, location);

        /// <summary>
        /// Connector for the before-display event for video, built once like the rest.
        /// </summary>
        static Delegate GetWillDisplayVideo_Ljava_lang_String_Handler()
        {
            if (cb_willDisplayVideo_Ljava_lang_String_ == null)
                cb_willDisplayVideo_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_WillDisplayVideo_Ljava_lang_String_));
            return cb_willDisplayVideo_Ljava_lang_String_;
        }

        /// <summary>
        /// Entry point that converts the location and calls the WillDisplayVideo override.
        /// </summary>
        static void n_WillDisplayVideo_Ljava_lang_String_(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeLocation)
            => GetInstance(jnienv, nativeThis).WillDisplayVideo(GetText(nativeLocation));

        /// <summary>
        /// Forwards to Java's willDisplayVideo with LocationVoid.
        /// </summary>
        [Register("willDisplayVideo", LocationVoid, "GetWillDisplayVideo_Ljava_lang_String_Handler")]
        public virtual void WillDisplayVideo(string location)
            => InvokeVoid(ref id_willDisplayVideo_Ljava_lang_String_, "willDisplayVideo", LocationVoid, location);
    }
}
