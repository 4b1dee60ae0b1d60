/*
 * Exposes a Java ad SDK class and three of its nested enums to managed code by forwarding calls
 * through JNI. Most members follow the same path. They resolve the Java class through class_ref
 * and look up a method or field ID once, keeping it in a static IntPtr. They then pack arguments
 * into a stackalloc'd JValue array, call into Java, and wrap any returned reference as a managed
 * peer. Managed strings become Java local references, and these are deleted in a finally block
 * after the call. The cached class handles and IDs are static state shared by every caller in the
 * process.
 */
using System;
using System.Text;
using Android.Runtime;

namespace Com.Chartboost.Sdk {
	/// <summary>
	/// Register maps this type to the Java class by its JNI name. DoNotGenerateAcw tells the build
	/// not to create a Java callable wrapper, because the Java class already exists in the library.
	/// </summary>
	[Register ("com/chartboost/sdk/Chartboost", DoNotGenerateAcw = true)]
	public class Chartboost : Java.Lang.Object {
		/// <summary>
		/// Process-wide cache of the Java class reference. It is filled by the first read of
		/// class_ref and reused after that.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Cached JNI method IDs, one per Java overload, named after the method and its parameter
		/// types. Each starts as IntPtr.Zero and is filled by the first call that needs it; later
		/// calls skip the lookup. Overloads need separate fields because a method ID is bound to
		/// one exact signature.
		/// </summary>
		static IntPtr id_getAutoCacheAds;
		static IntPtr id_setAutoCacheAds_Z;
		static IntPtr id_getCustomId;
		static IntPtr id_setCustomId_Ljava_lang_String_;
		static IntPtr id_isAnyViewVisible;
		static IntPtr id_isWebViewEnabled;
		static IntPtr id_getLoggingLevel;
		static IntPtr id_setLoggingLevel_Lcom_chartboost_sdk_Libraries_CBLogging_Level_;
		static IntPtr id_getPIDataUseConsent;
		static IntPtr id_getSDKVersion;
		static IntPtr id_addDataUseConsent_Landroid_content_Context_Lcom_chartboost_sdk_Privacy_model_DataUseConsent_;
		static IntPtr id_cacheInterstitial_Ljava_lang_String_;
		static IntPtr id_cacheInterstitial_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_cacheMoreApps_Ljava_lang_String_;
		static IntPtr id_cacheRewardedVideo_Ljava_lang_String_;
		static IntPtr id_cacheRewardedVideo_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_clearDataUseConsent_Landroid_content_Context_Ljava_lang_String_;
		static IntPtr id_closeImpression;
		static IntPtr id_getDataUseConsent_Landroid_content_Context_Ljava_lang_String_;
		static IntPtr id_hasInterstitial_Ljava_lang_String_;
		static IntPtr id_hasMoreApps_Ljava_lang_String_;
		static IntPtr id_hasRewardedVideo_Ljava_lang_String_;
		static IntPtr id_onBackPressed;
		static IntPtr id_setActivityAttrs_Landroid_app_Activity_;
		static IntPtr id_setChartboostWrapperVersion_Ljava_lang_String_;
		static IntPtr id_setDelegate_Lcom_chartboost_sdk_ChartboostDelegate_;
		static IntPtr id_setFramework_Lcom_chartboost_sdk_Chartboost_CBFramework_Ljava_lang_String_;
		static IntPtr id_setFrameworkVersion_Ljava_lang_String_;
		static IntPtr id_setMediation_Lcom_chartboost_sdk_Chartboost_CBMediation_Ljava_lang_String_;
		static IntPtr id_setMediation_Lcom_chartboost_sdk_Chartboost_CBMediation_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_setPIDataUseConsent_Landroid_content_Context_Lcom_chartboost_sdk_Chartboost_CBPIDataUseConsent_;
		static IntPtr id_setShouldDisplayLoadingViewForMoreApps_Z;
		static IntPtr id_setShouldHideSystemUI_Ljava_lang_Boolean_;
		static IntPtr id_setShouldPrefetchVideoContent_Z;
		static IntPtr id_setShouldRequestInterstitialsInFirstSession_Z;
		static IntPtr id_showInterstitial_Ljava_lang_String_;
		static IntPtr id_showMoreApps_Ljava_lang_String_;
		static IntPtr id_showRewardedVideo_Ljava_lang_String_;
		static IntPtr id_startWithAppId_Landroid_app_Activity_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_startWithAppId_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_;

		/// <summary>
		/// Resolves the Java class by its slash-separated name. Passing java_class_handle by ref
		/// lets FindClass store the handle on the first call and return it on later ones, so the
		/// members below pay for the class lookup only once.
		/// </summary>
		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/chartboost/sdk/Chartboost", ref java_class_handle); }
		}

		/// <summary>
		/// Reports the Java class this wrapper stands for to the Java.Lang.Object base. Together
		/// with ThresholdType, it lets the base tell an object of exactly this type from a managed
		/// subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass; both must name the same type.
		/// </summary>
		protected override Type ThresholdType {
			get { return typeof (Chartboost); }
		}

		/// <summary>
		/// Wraps an existing Java reference. transfer says whether the wrapper takes over the
		/// reference it is given or leaves it with the caller. The class exposes only statics, so
		/// this constructor wraps a reference it is handed rather than creating a Java object.
		/// </summary>
		protected Chartboost (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Getter and setter are two separate Java static methods, each with its own cached ID.
		/// "()Z" means no arguments returning a boolean; "(Z)V" means one boolean argument
		/// returning nothing.
		/// </summary>
		public static unsafe bool AutoCacheAds {
			[Register ("getAutoCacheAds", "()Z", "")]
			get {
				// Zero means the ID has not been looked up yet. The name and signature must match
				// a static method on the Java class exactly, or the lookup fails.
				if (id_getAutoCacheAds == IntPtr.Zero)
					id_getAutoCacheAds = JNIEnv.GetStaticMethodID (class_ref, "getAutoCacheAds", "()Z");
				return JNIEnv.CallStaticBooleanMethod (class_ref, id_getAutoCacheAds);
			}
			[Register ("setAutoCacheAds", "(Z)V", "")]
			set {
				if (id_setAutoCacheAds_Z == IntPtr.Zero)
					id_setAutoCacheAds_Z = JNIEnv.GetStaticMethodID (class_ref, "setAutoCacheAds", "(Z)V");
				// Arguments travel as a stack array of JValue whose length must equal the
				// parameter count in the signature, here one boolean. stackalloc is why the
				// accessor is marked unsafe, and the array is gone when the setter returns.
				JValue* args = stackalloc JValue [1];
				args [0] = new JValue (value);
				JNIEnv.CallStaticVoidMethod (class_ref, id_setAutoCacheAds_Z, args);
			}
		}

		/// <summary>
		/// Round-trips a string. The getter copies the returned Java string into a managed one; the
		/// setter creates a Java string for the call and deletes it afterward.
		/// </summary>
		public static unsafe string CustomId {
			[Register ("getCustomId", "()Ljava/lang/String;", "")]
			get {
				if (id_getCustomId == IntPtr.Zero)
					id_getCustomId = JNIEnv.GetStaticMethodID (class_ref, "getCustomId", "()Ljava/lang/String;");
				// TransferLocalRef hands the local reference returned by Java to GetString, which
				// releases it after copying the text, so a read leaves no reference behind.
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod (class_ref, id_getCustomId), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setCustomId", "(Ljava/lang/String;)V", "")]
			set {
				if (id_setCustomId_Ljava_lang_String_ == IntPtr.Zero)
					id_setCustomId_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setCustomId", "(Ljava/lang/String;)V");
				// NewString creates a JNI local reference. It is created before the try, so the
				// finally block only deletes a reference that exists.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JValue* args = stackalloc JValue [1];
					args [0] = new JValue (native_value);
					JNIEnv.CallStaticVoidMethod (class_ref, id_setCustomId_Ljava_lang_String_, args);
				} finally {
					// Deleted in finally, so the local reference is released even when the Java
					// call throws. Without this, repeated calls from a long-lived native frame
					// would pile up local references.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Read-only boolean forwarded to a no-argument static Java method. The value is fetched
		/// from Java on each read rather than cached here, so two reads can differ.
		/// </summary>
		public static bool IsAnyViewVisible {
			[Register ("isAnyViewVisible", "()Z", "")]
			get {
				if (id_isAnyViewVisible == IntPtr.Zero)
					id_isAnyViewVisible = JNIEnv.GetStaticMethodID (class_ref, "isAnyViewVisible", "()Z");
				return JNIEnv.CallStaticBooleanMethod (class_ref, id_isAnyViewVisible);
			}
		}

		public static bool IsWebViewEnabled {
			[Register ("isWebViewEnabled", "()Z", "")]
			get {
				if (id_isWebViewEnabled == IntPtr.Zero)
					id_isWebViewEnabled = JNIEnv.GetStaticMethodID (class_ref, "isWebViewEnabled", "()Z");
				return JNIEnv.CallStaticBooleanMethod (class_ref, id_isWebViewEnabled);
			}
		}

		/// <summary>
		/// The level is a Java object. The getter wraps the returned reference in a managed peer,
		/// and the setter passes the peer's handle. Nested Java class names use $ in the JNI
		/// signature, as in CBLogging$Level.
		/// </summary>
		public static unsafe Com.Chartboost.Sdk.Libraries.CBLogging.Level LoggingLevel {
			[Register ("getLoggingLevel", "()Lcom/chartboost/sdk/Libraries/CBLogging$Level;", "")]
			get {
				if (id_getLoggingLevel == IntPtr.Zero)
					id_getLoggingLevel = JNIEnv.GetStaticMethodID (class_ref, "getLoggingLevel", "()Lcom/chartboost/sdk/Libraries/CBLogging$Level;");
				return Java.Lang.Object.GetObject<Com.Chartboost.Sdk.Libraries.CBLogging.Level> (JNIEnv.CallStaticObjectMethod (class_ref, id_getLoggingLevel), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setLoggingLevel", "(Lcom/chartboost/sdk/Libraries/CBLogging$Level;)V", "")]
			set {
				if (id_setLoggingLevel_Lcom_chartboost_sdk_Libraries_CBLogging_Level_ == IntPtr.Zero)
					id_setLoggingLevel_Lcom_chartboost_sdk_Libraries_CBLogging_Level_ = JNIEnv.GetStaticMethodID (class_ref, "setLoggingLevel", "(Lcom/chartboost/sdk/Libraries/CBLogging$Level;)V");
				JValue* args = stackalloc JValue [1];
				// A JValue built from a Java object carries its JNI handle, so the Java side
				// receives the object the caller holds, not a copy built here.
				args [0] = new JValue (value);
				JNIEnv.CallStaticVoidMethod (class_ref, id_setLoggingLevel_Lcom_chartboost_sdk_Libraries_CBLogging_Level_, args);
			}
		}

		/// <summary>
		/// Only a getter is exposed. Changing the value goes through SetPIDataUseConsent, which
		/// also takes a Context.
		/// </summary>
		public static Chartboost.CBPIDataUseConsent PIDataUseConsent {
			[Register ("getPIDataUseConsent", "()Lcom/chartboost/sdk/Chartboost$CBPIDataUseConsent;", "")]
			get {
				if (id_getPIDataUseConsent == IntPtr.Zero)
					id_getPIDataUseConsent = JNIEnv.GetStaticMethodID (class_ref, "getPIDataUseConsent", "()Lcom/chartboost/sdk/Chartboost$CBPIDataUseConsent;");
				return Java.Lang.Object.GetObject<Chartboost.CBPIDataUseConsent> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPIDataUseConsent), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Version string read from Java on each access, using the same copy-and-release path as
		/// the CustomId getter.
		/// </summary>
		public static string SDKVersion {
			[Register ("getSDKVersion", "()Ljava/lang/String;", "")]
			get {
				if (id_getSDKVersion == IntPtr.Zero)
					id_getSDKVersion = JNIEnv.GetStaticMethodID (class_ref, "getSDKVersion", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod (class_ref, id_getSDKVersion), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Takes the consent as an interface, and JValue extracts the Java handle from whatever
		/// object implements it. No managed string is converted here, so there is nothing to delete
		/// afterward.
		/// </summary>
		[Register ("addDataUseConsent", "(Landroid/content/Context;Lcom/chartboost/sdk/Privacy/model/DataUseConsent;)V", "")]
		public static unsafe void AddDataUseConsent (Android.Content.Context context, Com.Chartboost.Sdk.Privacy.Model.IDataUseConsent dataUseConsent)
		{
			if (id_addDataUseConsent_Landroid_content_Context_Lcom_chartboost_sdk_Privacy_model_DataUseConsent_ == IntPtr.Zero)
				id_addDataUseConsent_Landroid_content_Context_Lcom_chartboost_sdk_Privacy_model_DataUseConsent_ = JNIEnv.GetStaticMethodID (class_ref, "addDataUseConsent", "(Landroid/content/Context;Lcom/chartboost/sdk/Privacy/model/DataUseConsent;)V");
			// Slot order must match the signature: the Context first, then the consent object.
			JValue* args = stackalloc JValue [2];
			args [0] = new JValue (context);
			args [1] = new JValue (dataUseConsent);
			JNIEnv.CallStaticVoidMethod (class_ref, id_addDataUseConsent_Landroid_content_Context_Lcom_chartboost_sdk_Privacy_model_DataUseConsent_, args);
		}

		/// <summary>
		/// The cache, has and show wrappers for each ad type share one shape. A location string is
		/// converted to a Java string, passed as the only argument, and deleted in finally.
		/// HasInterstitial and ShowInterstitial take the same kind of location argument.
		/// </summary>
		[Register ("cacheInterstitial", "(Ljava/lang/String;)V", "")]
		public static unsafe void CacheInterstitial (string location)
		{
			if (id_cacheInterstitial_Ljava_lang_String_ == IntPtr.Zero)
				id_cacheInterstitial_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "cacheInterstitial", "(Ljava/lang/String;)V");
			IntPtr native_location = JNIEnv.NewString (location);
			try {
				JValue* args = stackalloc JValue [1];
				args [0] = new JValue (native_location);
				JNIEnv.CallStaticVoidMethod (class_ref, id_cacheInterstitial_Ljava_lang_String_, args);
			} finally {
				JNIEnv.DeleteLocalRef (native_location);
			}
		}

		/// <summary>
		/// Overload with a second string, bidResponseJson. Its signature differs, so it uses its
		/// own cached ID. Both strings are converted before the try and both are deleted in
		/// finally.
		/// </summary>
		[Register ("cacheInterstitial", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void CacheInterstitial (string location, string bidResponseJson)
		{
			if (id_cacheInterstitial_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_cacheInterstitial_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "cacheInterstitial", "(Ljava/lang/String;Ljava/lang/String;)V");
			// Each NewString yields one local reference, so two strings mean two deletes in the
			// finally block below.
			IntPtr native_location = JNIEnv.NewString (location);
			IntPtr native_bidResponseJson = JNIEnv.NewString (bidResponseJson);
			try {
				JValue* args = stackalloc JValue [2];
				args [0] = new JValue (native_location);
				args [1] = new JValue (native_bidResponseJson);
				JNIEnv.CallStaticVoidMethod (class_ref, id_cacheInterstitial_Ljava_lang_String_Ljava_lang_String_, args);
			} finally {
				JNIEnv.DeleteLocalRef (native_location);
				JNIEnv.DeleteLocalRef (native_bidResponseJson);
			}
		}

		/// <summary>
		/// Same single-string pattern as CacheInterstitial, bound to the Java method cacheMoreApps.
		/// </summary>
		[Register ("cacheMoreApps", "(Ljava/lang/String;)V", "")]
		public static unsafe void CacheMoreApps (string location)
		{
			if (id_cacheMoreApps_Ljava_lang_String_ == IntPtr.Zero)
				id_cacheMoreApps_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "cacheMoreApps", "(Ljava/lang/String;)V");
			IntPtr native_location = JNIEnv.NewString (location);
			try {
				JValue* args = stackalloc JValue [1];
				args [0] = new JValue (native_location);
				JNIEnv.CallStaticVoidMethod (class_ref, id_cacheMoreApps_Ljava_lang_String_, args);
			} finally {
				JNIEnv.DeleteLocalRef (native_location);
			}
		}

		/// <summary>
		/// Single-location form. The overload below adds bidResponseJson and has a separate cached
		/// ID.
		/// </summary>
		[Register ("cacheRewardedVideo", "(Ljava/lang/String;)V", "")]
		public static unsafe void CacheRewardedVideo (string location)
		{
			if (id_cacheRewardedVideo_Ljava_lang_String_ == IntPtr.Zero)
				id_cacheRewardedVideo_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "cacheRewardedVideo", "(Ljava/lang/String;)V");
			IntPtr native_location = JNIEnv.NewString (location);
			try {
				JValue* args = stackalloc JValue [1];
				args [0] = new JValue (native_location);
				JNIEnv.CallStaticVoidMethod (class_ref, id_cacheRewardedVideo_Ljava_lang_String_, args);
			} finally {
				JNIEnv.DeleteLocalRef (native_location);
			}
		}

		/// <summary>
		/// Two-string form. Same marshalling and cleanup as the two-string CacheInterstitial.
		/// </summary>
		[Register ("cacheRewardedVideo", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void CacheRewardedVideo (string location, string bidResponseJson)
		{
			if (id_cacheRewardedVideo_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_cacheRewardedVideo_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "cacheRewardedVideo", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_location = JNIEnv.NewString (location);
			IntPtr native_bidResponseJson = JNIEnv.NewString (bidResponseJson);
			try {
				JValue* args = stackalloc JValue [2];
				args [0] = new JValue (native_location);
				args [1] = new JValue (native_bidResponseJson);
				JNIEnv.CallStaticVoidMethod (class_ref, id_cacheRewardedVideo_Ljava_lang_String_Ljava_lang_String_, args);
			} finally {
				JNIEnv.DeleteLocalRef (native_location);
				JNIEnv.DeleteLocalRef (native_bidResponseJson);
			}
		}

		/// <summary>
		/// Returns the Java consent object as an IDataUseConsent. The result is wrapped inside the
		/// try, so the privacy-standard string is deleted only after the returned reference has
		/// been handed to GetObject.
		/// </summary>
		[Register ("clearDataUseConsent", "(Landroid/content/Context;Ljava/lang/String;)Lcom/chartboost/sdk/Privacy/model/DataUseConsent;", "")]
		public static unsafe Com.Chartboost.Sdk.Privacy.Model.IDataUseConsent ClearDataUseConsent (Android.Content.Context context, string privacyStandard)
		{
			if (id_clearDataUseConsent_Landroid_content_Context_Ljava_lang_String_ == IntPtr.Zero)
				id_clearDataUseConsent_Landroid_content_Context_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "clearDataUseConsent", "(Landroid/content/Context;Ljava/lang/String;)Lcom/chartboost/sdk/Privacy/model/DataUseConsent;");
			IntPtr native_privacyStandard = JNIEnv.NewString (privacyStandard);
			try {
				JValue* args = stackalloc JValue [2];
				args [0] = new JValue (context);
				args [1] = new JValue (native_privacyStandard);
				// TransferLocalRef lets GetObject own the returned local reference, so the managed
				// wrapper, not this method, is responsible for it from here on.
				return Java.Lang.Object.GetObject<Com.Chartboost.Sdk.Privacy.Model.IDataUseConsent> (JNIEnv.CallStaticObjectMethod (class_ref, id_clearDataUseConsent_Landroid_content_Context_Ljava_lang_String_, args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_privacyStandard);
			}
		}

		/// <summary>
		/// No arguments and nothing stackalloc'd, so the method needs no unsafe modifier.
		/// CallStaticVoidMethod is called without an argument array.
		/// </summary>
		[Register ("closeImpression", "()V", "")]
		public static void CloseImpression ()
		{
			if (id_closeImpression == IntPtr.Zero)
				id_closeImpression = JNIEnv.GetStaticMethodID (class_ref, "closeImpression", "()V");
			JNIEnv.CallStaticVoidMethod (class_ref, id_closeImpression);
		}

		/// <summary>
		/// Same argument marshalling as ClearDataUseConsent, but against the Java method
		/// getDataUseConsent with its own cached ID. The privacy-standard string is the second
		/// argument.
		/// </summary>
		[Register ("getDataUseConsent", "(Landroid/content/Context;Ljava/lang/String;)Lcom/chartboost/sdk/Privacy/model/DataUseConsent;", "")]
		public static unsafe Com.Chartboost.Sdk.Privacy.Model.IDataUseConsent GetDataUseConsent (Android.Content.Context context, string privacyStandard)
		{
			if (id_getDataUseConsent_Landroid_content_Context_Ljava_lang_String_ == IntPtr.Zero)
				id_getDataUseConsent_Landroid_content_Context_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getDataUseConsent", "(Landroid/content/Context;Ljava/lang/String;)Lcom/chartboost/sdk/Privacy/model/DataUseConsent;");
			IntPtr native_privacyStandard = JNIEnv.NewString (privacyStandard);
			try {
				JValue* args = stackalloc JValue [2];
				args [0] = new JValue (context);
				args [1] = new JValue (native_privacyStandard);
				return Java.Lang.Object.GetObject<Com.Chartboost.Sdk.Privacy.Model.IDataUseConsent> (JNIEnv.CallStaticObjectMethod (class_ref, id_getDataUseConsent_Landroid_content_Context_Ljava_lang_String_, args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_privacyStandard);
			}
		}

		/// <summary>
		/// The boolean is returned from inside the try. The finally block still runs before the
		/// caller sees the result, so the location string is freed either way.
		/// </summary>
		[Register ("hasInterstitial", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool HasInterstitial (string location)
		{
			if (id_hasInterstitial_Ljava_lang_String_ == IntPtr.Zero)
				id_hasInterstitial_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "hasInterstitial", "(Ljava/lang/String;)Z");
			IntPtr native_location = JNIEnv.NewString (location);
			try {
				JValue* args = stackalloc JValue [1];
				args [0] = new JValue (native_location);
				return JNIEnv.CallStaticBooleanMethod (class_ref, id_hasInterstitial_Ljava_lang_String_, args);
			} finally {
				JNIEnv.DeleteLocalRef (native_location);
			}
		}

		/// <summary>
		/// Same query shape as HasInterstitial, bound to hasMoreApps.
		/// </summary>
		[Register ("hasMoreApps", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool HasMoreApps (string location)
		{
			if (id_hasMoreApps_Ljava_lang_String_ == IntPtr.Zero)
				id_hasMoreApps_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "hasMoreApps", "(Ljava/lang/String;)Z");
			IntPtr native_location = JNIEnv.NewString (location);
			try {
				JValue* args = stackalloc JValue [1];
				args [0] = new JValue (native_location);
				return JNIEnv.CallStaticBooleanMethod (class_ref, id_hasMoreApps_Ljava_lang_String_, args);
			} finally {
				JNIEnv.DeleteLocalRef (native_location);
			}
		}

		/// <summary>
		/// Same query shape as HasInterstitial, bound to hasRewardedVideo.
		/// </summary>
		[Register ("hasRewardedVideo", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool HasRewardedVideo (string location)
		{
			if (id_hasRewardedVideo_Ljava_lang_String_ == IntPtr.Zero)
				id_hasRewardedVideo_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "hasRewardedVideo", "(Ljava/lang/String;)Z");
			IntPtr native_location = JNIEnv.NewString (location);
			try {
				JValue* args = stackalloc JValue [1];
				args [0] = new JValue (native_location);
				return JNIEnv.CallStaticBooleanMethod (class_ref, id_hasRewardedVideo_Ljava_lang_String_, args);
			} finally {
				JNIEnv.DeleteLocalRef (native_location);
			}
		}

		/// <summary>
		/// Returns the Java boolean directly. The "()Z" signature takes no arguments, so no array
		/// is built.
		/// </summary>
		[Register ("onBackPressed", "()Z", "")]
		public static bool OnBackPressed ()
		{
			if (id_onBackPressed == IntPtr.Zero)
				id_onBackPressed = JNIEnv.GetStaticMethodID (class_ref, "onBackPressed", "()Z");
			return JNIEnv.CallStaticBooleanMethod (class_ref, id_onBackPressed);
		}

		/// <summary>
		/// Passes the Activity's handle. The Activity is already a Java object, so unlike a string,
		/// nothing is created or deleted.
		/// </summary>
		[Register ("setActivityAttrs", "(Landroid/app/Activity;)V", "")]
		public static unsafe void SetActivityAttrs (Android.App.Activity activity)
		{
			if (id_setActivityAttrs_Landroid_app_Activity_ == IntPtr.Zero)
				id_setActivityAttrs_Landroid_app_Activity_ = JNIEnv.GetStaticMethodID (class_ref, "setActivityAttrs", "(Landroid/app/Activity;)V");
			JValue* args = stackalloc JValue [1];
			args [0] = new JValue (activity);
			JNIEnv.CallStaticVoidMethod (class_ref, id_setActivityAttrs_Landroid_app_Activity_, args);
		}

		/// <summary>
		/// One-string setter following the create, call, delete pattern.
		/// </summary>
		[Register ("setChartboostWrapperVersion", "(Ljava/lang/String;)V", "")]
		public static unsafe void SetChartboostWrapperVersion (string version)
		{
			if (id_setChartboostWrapperVersion_Ljava_lang_String_ == IntPtr.Zero)
				id_setChartboostWrapperVersion_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setChartboostWrapperVersion", "(Ljava/lang/String;)V");
			IntPtr native_version = JNIEnv.NewString (version);
			try {
				JValue* args = stackalloc JValue [1];
				args [0] = new JValue (native_version);
				JNIEnv.CallStaticVoidMethod (class_ref, id_setChartboostWrapperVersion_Ljava_lang_String_, args);
			} finally {
				JNIEnv.DeleteLocalRef (native_version);
			}
		}

		/// <summary>
		/// The @ prefix lets the C# keyword delegate serve as a parameter name. The delegate
		/// object's Java handle is passed as the only argument.
		/// </summary>
		[Register ("setDelegate", "(Lcom/chartboost/sdk/ChartboostDelegate;)V", "")]
		public static unsafe void SetDelegate (ChartboostDelegate @delegate)
		{
			if (id_setDelegate_Lcom_chartboost_sdk_ChartboostDelegate_ == IntPtr.Zero)
				id_setDelegate_Lcom_chartboost_sdk_ChartboostDelegate_ = JNIEnv.GetStaticMethodID (class_ref, "setDelegate", "(Lcom/chartboost/sdk/ChartboostDelegate;)V");
			JValue* args = stackalloc JValue [1];
			args [0] = new JValue (@delegate);
			JNIEnv.CallStaticVoidMethod (class_ref, id_setDelegate_Lcom_chartboost_sdk_ChartboostDelegate_, args);
		}

		/// <summary>
		/// Mixes argument kinds. The enum constant is a Java object passed by handle and needs no
		/// cleanup, while version becomes a new Java string that is deleted in finally.
		/// </summary>
		[Register ("setFramework", "(Lcom/chartboost/sdk/Chartboost$CBFramework;Ljava/lang/String;)V", "")]
		public static unsafe void SetFramework (Chartboost.CBFramework framework, string version)
		{
			if (id_setFramework_Lcom_chartboost_sdk_Chartboost_CBFramework_Ljava_lang_String_ == IntPtr.Zero)
				id_setFramework_Lcom_chartboost_sdk_Chartboost_CBFramework_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setFramework", "(Lcom/chartboost/sdk/Chartboost$CBFramework;Ljava/lang/String;)V");
			IntPtr native_version = JNIEnv.NewString (version);
			try {
				JValue* args = stackalloc JValue [2];
				// Slot 0 is the enum instance and slot 1 the version string, in the signature
				// order CBFramework then String.
				args [0] = new JValue (framework);
				args [1] = new JValue (native_version);
				JNIEnv.CallStaticVoidMethod (class_ref, id_setFramework_Lcom_chartboost_sdk_Chartboost_CBFramework_Ljava_lang_String_, args);
			} finally {
				JNIEnv.DeleteLocalRef (native_version);
			}
		}

		/// <summary>
		/// One-string setter with the same create, call, delete pattern as SetFramework's version
		/// argument.
		/// </summary>
		[Register ("setFrameworkVersion", "(Ljava/lang/String;)V", "")]
		public static unsafe void SetFrameworkVersion (string version)
		{
			if (id_setFrameworkVersion_Ljava_lang_String_ == IntPtr.Zero)
				id_setFrameworkVersion_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setFrameworkVersion", "(Ljava/lang/String;)V");
			IntPtr native_version = JNIEnv.NewString (version);
			try {
				JValue* args = stackalloc JValue [1];
				args [0] = new JValue (native_version);
				JNIEnv.CallStaticVoidMethod (class_ref, id_setFrameworkVersion_Ljava_lang_String_, args);
			} finally {
				JNIEnv.DeleteLocalRef (native_version);
			}
		}

		/// <summary>
		/// setMediation has two overloads, each with its own cached ID. C# chooses by argument
		/// count, and the signature string picks the matching Java overload.
		/// </summary>
		[Register ("setMediation", "(Lcom/chartboost/sdk/Chartboost$CBMediation;Ljava/lang/String;)V", "")]
		public static unsafe void SetMediation (Chartboost.CBMediation mediation, string libraryVersion)
		{
			if (id_setMediation_Lcom_chartboost_sdk_Chartboost_CBMediation_Ljava_lang_String_ == IntPtr.Zero)
				id_setMediation_Lcom_chartboost_sdk_Chartboost_CBMediation_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setMediation", "(Lcom/chartboost/sdk/Chartboost$CBMediation;Ljava/lang/String;)V");
			IntPtr native_libraryVersion = JNIEnv.NewString (libraryVersion);
			try {
				JValue* args = stackalloc JValue [2];
				args [0] = new JValue (mediation);
				args [1] = new JValue (native_libraryVersion);
				JNIEnv.CallStaticVoidMethod (class_ref, id_setMediation_Lcom_chartboost_sdk_Chartboost_CBMediation_Ljava_lang_String_, args);
			} finally {
				JNIEnv.DeleteLocalRef (native_libraryVersion);
			}
		}

		/// <summary>
		/// Three-argument form that adds adapterVersion. Two Java strings are created, so the
		/// finally block deletes both.
		/// </summary>
		[Register ("setMediation", "(Lcom/chartboost/sdk/Chartboost$CBMediation;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void SetMediation (Chartboost.CBMediation mediation, string libraryVersion, string adapterVersion)
		{
			if (id_setMediation_Lcom_chartboost_sdk_Chartboost_CBMediation_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setMediation_Lcom_chartboost_sdk_Chartboost_CBMediation_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setMediation", "(Lcom/chartboost/sdk/Chartboost$CBMediation;Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_libraryVersion = JNIEnv.NewString (libraryVersion);
			IntPtr native_adapterVersion = JNIEnv.NewString (adapterVersion);
			try {
				// Three slots: the mediation handle, then libraryVersion, then adapterVersion,
				// matching the signature order.
				JValue* args = stackalloc JValue [3];
				args [0] = new JValue (mediation);
				args [1] = new JValue (native_libraryVersion);
				args [2] = new JValue (native_adapterVersion);
				JNIEnv.CallStaticVoidMethod (class_ref, id_setMediation_Lcom_chartboost_sdk_Chartboost_CBMediation_Ljava_lang_String_Ljava_lang_String_, args);
			} finally {
				JNIEnv.DeleteLocalRef (native_libraryVersion);
				JNIEnv.DeleteLocalRef (native_adapterVersion);
			}
		}

		/// <summary>
		/// Both arguments are existing Java objects, so the call needs no cleanup. The consent
		/// argument is one of the CBPIDataUseConsent constants, such as YesBehavioral.
		/// </summary>
		[Register ("setPIDataUseConsent", "(Landroid/content/Context;Lcom/chartboost/sdk/Chartboost$CBPIDataUseConsent;)V", "")]
		public static unsafe void SetPIDataUseConsent (Android.Content.Context context, Chartboost.CBPIDataUseConsent consent)
		{
			if (id_setPIDataUseConsent_Landroid_content_Context_Lcom_chartboost_sdk_Chartboost_CBPIDataUseConsent_ == IntPtr.Zero)
				id_setPIDataUseConsent_Landroid_content_Context_Lcom_chartboost_sdk_Chartboost_CBPIDataUseConsent_ = JNIEnv.GetStaticMethodID (class_ref, "setPIDataUseConsent", "(Landroid/content/Context;Lcom/chartboost/sdk/Chartboost$CBPIDataUseConsent;)V");
			JValue* args = stackalloc JValue [2];
			args [0] = new JValue (context);
			args [1] = new JValue (consent);
			JNIEnv.CallStaticVoidMethod (class_ref, id_setPIDataUseConsent_Landroid_content_Context_Lcom_chartboost_sdk_Chartboost_CBPIDataUseConsent_, args);
		}

		/// <summary>
		/// Primitive boolean argument: JValue(bool) fills the Z slot in "(Z)V".
		/// </summary>
		[Register ("setShouldDisplayLoadingViewForMoreApps", "(Z)V", "")]
		public static unsafe void SetShouldDisplayLoadingViewForMoreApps (bool shouldDisplay)
		{
			if (id_setShouldDisplayLoadingViewForMoreApps_Z == IntPtr.Zero)
				id_setShouldDisplayLoadingViewForMoreApps_Z = JNIEnv.GetStaticMethodID (class_ref, "setShouldDisplayLoadingViewForMoreApps", "(Z)V");
			JValue* args = stackalloc JValue [1];
			args [0] = new JValue (shouldDisplay);
			JNIEnv.CallStaticVoidMethod (class_ref, id_setShouldDisplayLoadingViewForMoreApps_Z, args);
		}

		/// <summary>
		/// The Java parameter is a boxed java.lang.Boolean, not a primitive. The argument is
		/// therefore a Java.Lang.Boolean object passed by handle, and a C# bool does not fit this
		/// signature.
		/// </summary>
		[Register ("setShouldHideSystemUI", "(Ljava/lang/Boolean;)V", "")]
		public static unsafe void SetShouldHideSystemUI (Java.Lang.Boolean hide)
		{
			if (id_setShouldHideSystemUI_Ljava_lang_Boolean_ == IntPtr.Zero)
				id_setShouldHideSystemUI_Ljava_lang_Boolean_ = JNIEnv.GetStaticMethodID (class_ref, "setShouldHideSystemUI", "(Ljava/lang/Boolean;)V");
			JValue* args = stackalloc JValue [1];
			args [0] = new JValue (hide);
			JNIEnv.CallStaticVoidMethod (class_ref, id_setShouldHideSystemUI_Ljava_lang_Boolean_, args);
		}

		/// <summary>
		/// Primitive boolean setter, same shape as SetShouldDisplayLoadingViewForMoreApps.
		/// </summary>
		[Register ("setShouldPrefetchVideoContent", "(Z)V", "")]
		public static unsafe void SetShouldPrefetchVideoContent (bool shouldPrefetch)
		{
			if (id_setShouldPrefetchVideoContent_Z == IntPtr.Zero)
				id_setShouldPrefetchVideoContent_Z = JNIEnv.GetStaticMethodID (class_ref, "setShouldPrefetchVideoContent", "(Z)V");
			JValue* args = stackalloc JValue [1];
			args [0] = new JValue (shouldPrefetch);
			JNIEnv.CallStaticVoidMethod (class_ref, id_setShouldPrefetchVideoContent_Z, args);
		}

		/// <summary>
		/// Primitive boolean setter, same shape as SetShouldDisplayLoadingViewForMoreApps.
		/// </summary>
		[Register ("setShouldRequestInterstitialsInFirstSession", "(Z)V", "")]
		public static unsafe void SetShouldRequestInterstitialsInFirstSession (bool shouldRequest)
		{
			if (id_setShouldRequestInterstitialsInFirstSession_Z == IntPtr.Zero)
				id_setShouldRequestInterstitialsInFirstSession_Z = JNIEnv.GetStaticMethodID (class_ref, "setShouldRequestInterstitialsInFirstSession", "(Z)V");
			JValue* args = stackalloc JValue [1];
			args [0] = new JValue (shouldRequest);
			JNIEnv.CallStaticVoidMethod (class_ref, id_setShouldRequestInterstitialsInFirstSession_Z, args);
		}

		/// <summary>
		/// Takes the same kind of location string as CacheInterstitial and HasInterstitial. This
		/// wrapper only forwards it.
		/// </summary>
		[Register ("showInterstitial", "(Ljava/lang/String;)V", "")]
		public static unsafe void ShowInterstitial (string location)
		{
			if (id_showInterstitial_Ljava_lang_String_ == IntPtr.Zero)
				id_showInterstitial_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "showInterstitial", "(Ljava/lang/String;)V");
			IntPtr native_location = JNIEnv.NewString (location);
			try {
				JValue* args = stackalloc JValue [1];
				args [0] = new JValue (native_location);
				JNIEnv.CallStaticVoidMethod (class_ref, id_showInterstitial_Ljava_lang_String_, args);
			} finally {
				JNIEnv.DeleteLocalRef (native_location);
			}
		}

		/// <summary>
		/// Show call for the more-apps type, using the single-location pattern.
		/// </summary>
		[Register ("showMoreApps", "(Ljava/lang/String;)V", "")]
		public static unsafe void ShowMoreApps (string location)
		{
			if (id_showMoreApps_Ljava_lang_String_ == IntPtr.Zero)
				id_showMoreApps_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "showMoreApps", "(Ljava/lang/String;)V");
			IntPtr native_location = JNIEnv.NewString (location);
			try {
				JValue* args = stackalloc JValue [1];
				args [0] = new JValue (native_location);
				JNIEnv.CallStaticVoidMethod (class_ref, id_showMoreApps_Ljava_lang_String_, args);
			} finally {
				JNIEnv.DeleteLocalRef (native_location);
			}
		}

		/// <summary>
		/// Show call for rewarded video, using the single-location pattern.
		/// </summary>
		[Register ("showRewardedVideo", "(Ljava/lang/String;)V", "")]
		public static unsafe void ShowRewardedVideo (string location)
		{
			if (id_showRewardedVideo_Ljava_lang_String_ == IntPtr.Zero)
				id_showRewardedVideo_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "showRewardedVideo", "(Ljava/lang/String;)V");
			IntPtr native_location = JNIEnv.NewString (location);
			try {
				JValue* args = stackalloc JValue [1];
				args [0] = new JValue (native_location);
				JNIEnv.CallStaticVoidMethod (class_ref, id_showRewardedVideo_Ljava_lang_String_, args);
			} finally {
				JNIEnv.DeleteLocalRef (native_location);
			}
		}

		/// <summary>
		/// The two overloads differ only in the first parameter type. Because an Android Activity
		/// is a Context, C# picks this overload when the argument's static type is Activity. Each
		/// overload reaches the Java method with the matching signature through its own cached ID.
		/// </summary>
		[Register ("startWithAppId", "(Landroid/app/Activity;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void StartWithAppId (Android.App.Activity activity, string appId, string appSignature)
		{
			if (id_startWithAppId_Landroid_app_Activity_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_startWithAppId_Landroid_app_Activity_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "startWithAppId", "(Landroid/app/Activity;Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_appId = JNIEnv.NewString (appId);
			IntPtr native_appSignature = JNIEnv.NewString (appSignature);
			try {
				// appId and appSignature follow the activity in slots 1 and 2. Both are local Java
				// strings deleted in finally.
				JValue* args = stackalloc JValue [3];
				args [0] = new JValue (activity);
				args [1] = new JValue (native_appId);
				args [2] = new JValue (native_appSignature);
				JNIEnv.CallStaticVoidMethod (class_ref, id_startWithAppId_Landroid_app_Activity_Ljava_lang_String_Ljava_lang_String_, args);
			} finally {
				JNIEnv.DeleteLocalRef (native_appId);
				JNIEnv.DeleteLocalRef (native_appSignature);
			}
		}

		/// <summary>
		/// Context form, chosen when the argument's static type is Context rather than Activity;
		/// otherwise identical to the overload above.
		/// </summary>
		[Register ("startWithAppId", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void StartWithAppId (Android.Content.Context context, string appId, string appSignature)
		{
			if (id_startWithAppId_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_startWithAppId_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "startWithAppId", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_appId = JNIEnv.NewString (appId);
			IntPtr native_appSignature = JNIEnv.NewString (appSignature);
			try {
				JValue* args = stackalloc JValue [3];
				args [0] = new JValue (context);
				args [1] = new JValue (native_appId);
				args [2] = new JValue (native_appSignature);
				JNIEnv.CallStaticVoidMethod (class_ref, id_startWithAppId_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_, args);
			} finally {
				JNIEnv.DeleteLocalRef (native_appId);
				JNIEnv.DeleteLocalRef (native_appSignature);
			}
		}

		/// <summary>
		/// Managed face of a nested Java enum. Its constants are read from Java static fields on
		/// demand, and its instance methods query the constant they are called on.
		/// </summary>
		[Register ("com/chartboost/sdk/Chartboost$CBFramework", DoNotGenerateAcw = true)]
		public sealed class CBFramework : Java.Lang.Enum {
			/// <summary>
			/// Cached JNI field IDs, one per enum constant, each filled by GetField on first
			/// access.
			/// </summary>
			static IntPtr CBFrameworkAir_jfieldId;
			static IntPtr CBFrameworkCocoonJS_jfieldId;
			static IntPtr CBFrameworkCocos2dx_jfieldId;
			static IntPtr CBFrameworkCordova_jfieldId;
			static IntPtr CBFrameworkCorona_jfieldId;
			static IntPtr CBFrameworkGameSalad_jfieldId;
			static IntPtr CBFrameworkOther_jfieldId;
			static IntPtr CBFrameworkPrime31Unreal_jfieldId;
			static IntPtr CBFrameworkUnity_jfieldId;
			static IntPtr CBFrameworkWeeby_jfieldId;
			/// <summary>
			/// Kept apart from the outer class's java_class_handle because the nested enum is a
			/// separate Java class.
			/// </summary>
			internal static IntPtr java_class_handle;
			static IntPtr id_doesWrapperUseCustomBackgroundingBehavior;
			static IntPtr id_doesWrapperUseCustomShouldDisplayBehavior;
			static IntPtr id_fromString_Ljava_lang_String_;
			static IntPtr id_valueOf_Ljava_lang_String_;
			static IntPtr id_values;

			/// <summary>
			/// Shared by the constant properties. The ref parameter lets it store the looked-up
			/// field ID in the caller's own static field, so each constant's ID is fetched once.
			/// Example: the first read of CBFrameworkOther fills CBFrameworkOther_jfieldId, and a
			/// second read goes straight to GetStaticObjectField.
			/// </summary>
			static Chartboost.CBFramework GetField (string name, ref IntPtr fieldId)
			{
				if (fieldId == IntPtr.Zero)
					fieldId = JNIEnv.GetStaticFieldID (class_ref, name, "Lcom/chartboost/sdk/Chartboost$CBFramework;");
				// The field value is read from Java and wrapped on every property access; only the
				// field ID is cached, not the constant object.
				return Java.Lang.Object.GetObject<Chartboost.CBFramework> (JNIEnv.GetStaticObjectField (class_ref, fieldId), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Each property passes its Java field name and its own ID field to GetField. The name
			/// string must match the Java constant exactly.
			/// </summary>
			[Register ("CBFrameworkAir")]
			public static Chartboost.CBFramework CBFrameworkAir {
				get { return GetField ("CBFrameworkAir", ref CBFrameworkAir_jfieldId); }
			}

			[Register ("CBFrameworkCocoonJS")]
			public static Chartboost.CBFramework CBFrameworkCocoonJS {
				get { return GetField ("CBFrameworkCocoonJS", ref CBFrameworkCocoonJS_jfieldId); }
			}

			[Register ("CBFrameworkCocos2dx")]
			public static Chartboost.CBFramework CBFrameworkCocos2dx {
				get { return GetField ("CBFrameworkCocos2dx", ref CBFrameworkCocos2dx_jfieldId); }
			}

			[Register ("CBFrameworkCordova")]
			public static Chartboost.CBFramework CBFrameworkCordova {
				get { return GetField ("CBFrameworkCordova", ref CBFrameworkCordova_jfieldId); }
			}

			[Register ("CBFrameworkCorona")]
			public static Chartboost.CBFramework CBFrameworkCorona {
				get { return GetField ("CBFrameworkCorona", ref CBFrameworkCorona_jfieldId); }
			}

			[Register ("CBFrameworkGameSalad")]
			public static Chartboost.CBFramework CBFrameworkGameSalad {
				get { return GetField ("CBFrameworkGameSalad", ref CBFrameworkGameSalad_jfieldId); }
			}

			[Register ("CBFrameworkOther")]
			public static Chartboost.CBFramework CBFrameworkOther {
				get { return GetField ("CBFrameworkOther", ref CBFrameworkOther_jfieldId); }
			}

			[Register ("CBFrameworkPrime31Unreal")]
			public static Chartboost.CBFramework CBFrameworkPrime31Unreal {
				get { return GetField ("CBFrameworkPrime31Unreal", ref CBFrameworkPrime31Unreal_jfieldId); }
			}

			[Register ("CBFrameworkUnity")]
			public static Chartboost.CBFramework CBFrameworkUnity {
				get { return GetField ("CBFrameworkUnity", ref CBFrameworkUnity_jfieldId); }
			}

			[Register ("CBFrameworkWeeby")]
			public static Chartboost.CBFramework CBFrameworkWeeby {
				get { return GetField ("CBFrameworkWeeby", ref CBFrameworkWeeby_jfieldId); }
			}

			/// <summary>
			/// Resolves the nested class with its $-separated JNI name and caches it in this enum's
			/// own java_class_handle.
			/// </summary>
			internal static IntPtr class_ref {
				get { return JNIEnv.FindClass ("com/chartboost/sdk/Chartboost$CBFramework", ref java_class_handle); }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return typeof (Chartboost.CBFramework); }
			}

			/// <summary>
			/// Internal, so code outside this assembly cannot wrap arbitrary handles as constants.
			/// Instances come from the static properties, FromString, ValueOf or Values.
			/// </summary>
			internal CBFramework (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Instance method: it uses GetMethodID and CallBooleanMethod on this constant's Handle
			/// instead of a static call, so the answer comes from the particular constant.
			/// </summary>
			[Register ("doesWrapperUseCustomBackgroundingBehavior", "()Z", "")]
			public bool DoesWrapperUseCustomBackgroundingBehavior ()
			{
				if (id_doesWrapperUseCustomBackgroundingBehavior == IntPtr.Zero)
					id_doesWrapperUseCustomBackgroundingBehavior = JNIEnv.GetMethodID (class_ref, "doesWrapperUseCustomBackgroundingBehavior", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_doesWrapperUseCustomBackgroundingBehavior);
			}

			/// <summary>
			/// Same instance-call shape as the method above, against
			/// doesWrapperUseCustomShouldDisplayBehavior.
			/// </summary>
			[Register ("doesWrapperUseCustomShouldDisplayBehavior", "()Z", "")]
			public bool DoesWrapperUseCustomShouldDisplayBehavior ()
			{
				if (id_doesWrapperUseCustomShouldDisplayBehavior == IntPtr.Zero)
					id_doesWrapperUseCustomShouldDisplayBehavior = JNIEnv.GetMethodID (class_ref, "doesWrapperUseCustomShouldDisplayBehavior", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_doesWrapperUseCustomShouldDisplayBehavior);
			}

			/// <summary>
			/// Name lookup through the enum's own static fromString method, which is separate from
			/// ValueOf below.
			/// </summary>
			[Register ("fromString", "(Ljava/lang/String;)Lcom/chartboost/sdk/Chartboost$CBFramework;", "")]
			public static unsafe Chartboost.CBFramework FromString (string name)
			{
				if (id_fromString_Ljava_lang_String_ == IntPtr.Zero)
					id_fromString_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "fromString", "(Ljava/lang/String;)Lcom/chartboost/sdk/Chartboost$CBFramework;");
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JValue* args = stackalloc JValue [1];
					args [0] = new JValue (native_name);
					return Java.Lang.Object.GetObject<Chartboost.CBFramework> (JNIEnv.CallStaticObjectMethod (class_ref, id_fromString_Ljava_lang_String_, args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Calls the Java enum valueOf, which takes the exact constant name, such as
			/// CBFrameworkOther, and throws for any other string.
			/// </summary>
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/chartboost/sdk/Chartboost$CBFramework;", "")]
			public static unsafe Chartboost.CBFramework ValueOf (string name)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/chartboost/sdk/Chartboost$CBFramework;");
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JValue* args = stackalloc JValue [1];
					args [0] = new JValue (native_name);
					return Java.Lang.Object.GetObject<Chartboost.CBFramework> (JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Converts the Java array returned by values into a new managed array. GetArray is
			/// given the element type so each element is wrapped as a CBFramework.
			/// </summary>
			[Register ("values", "()[Lcom/chartboost/sdk/Chartboost$CBFramework;", "")]
			public static Chartboost.CBFramework[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/chartboost/sdk/Chartboost$CBFramework;");
				return (Chartboost.CBFramework[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Chartboost.CBFramework));
			}
		}

		/// <summary>
		/// Same pattern as CBFramework, but with only valueOf and values beyond the constant
		/// properties.
		/// </summary>
		[Register ("com/chartboost/sdk/Chartboost$CBMediation", DoNotGenerateAcw = true)]
		public sealed class CBMediation : Java.Lang.Enum {
			/// <summary>
			/// One cached field ID per mediation constant, each filled by GetField on first access.
			/// </summary>
			static IntPtr CBMediationAdMarvel_jfieldId;
			static IntPtr CBMediationAdMob_jfieldId;
			static IntPtr CBMediationAerServ_jfieldId;
			static IntPtr CBMediationFairbid_jfieldId;
			static IntPtr CBMediationFuse_jfieldId;
			static IntPtr CBMediationFyber_jfieldId;
			static IntPtr CBMediationHelium_jfieldId;
			static IntPtr CBMediationHeyZap_jfieldId;
			static IntPtr CBMediationHyprMX_jfieldId;
			static IntPtr CBMediationMAX_jfieldId;
			static IntPtr CBMediationMoPub_jfieldId;
			static IntPtr CBMediationOther_jfieldId;
			static IntPtr CBMediationironSource_jfieldId;
			internal static IntPtr java_class_handle;
			static IntPtr id_valueOf_Ljava_lang_String_;
			static IntPtr id_values;

			/// <summary>
			/// Same as CBFramework.GetField except for the field type signature. The ID caches are
			/// separate because field IDs belong to one class.
			/// </summary>
			static Chartboost.CBMediation GetField (string name, ref IntPtr fieldId)
			{
				if (fieldId == IntPtr.Zero)
					fieldId = JNIEnv.GetStaticFieldID (class_ref, name, "Lcom/chartboost/sdk/Chartboost$CBMediation;");
				return Java.Lang.Object.GetObject<Chartboost.CBMediation> (JNIEnv.GetStaticObjectField (class_ref, fieldId), JniHandleOwnership.TransferLocalRef);
			}

			[Register ("CBMediationAdMarvel")]
			public static Chartboost.CBMediation CBMediationAdMarvel {
				get { return GetField ("CBMediationAdMarvel", ref CBMediationAdMarvel_jfieldId); }
			}

			[Register ("CBMediationAdMob")]
			public static Chartboost.CBMediation CBMediationAdMob {
				get { return GetField ("CBMediationAdMob", ref CBMediationAdMob_jfieldId); }
			}

			[Register ("CBMediationAerServ")]
			public static Chartboost.CBMediation CBMediationAerServ {
				get { return GetField ("CBMediationAerServ", ref CBMediationAerServ_jfieldId); }
			}

			[Register ("CBMediationFairbid")]
			public static Chartboost.CBMediation CBMediationFairbid {
				get { return GetField ("CBMediationFairbid", ref CBMediationFairbid_jfieldId); }
			}

			[Register ("CBMediationFuse")]
			public static Chartboost.CBMediation CBMediationFuse {
				get { return GetField ("CBMediationFuse", ref CBMediationFuse_jfieldId); }
			}

			[Register ("CBMediationFyber")]
			public static Chartboost.CBMediation CBMediationFyber {
				get { return GetField ("CBMediationFyber", ref CBMediationFyber_jfieldId); }
			}

			[Register ("CBMediationHelium")]
			public static Chartboost.CBMediation CBMediationHelium {
				get { return GetField ("CBMediationHelium", ref CBMediationHelium_jfieldId); }
			}

			[Register ("CBMediationHeyZap")]
			public static Chartboost.CBMediation CBMediationHeyZap {
				get { return GetField ("CBMediationHeyZap", ref CBMediationHeyZap_jfieldId); }
			}

			[Register ("CBMediationHyprMX")]
			public static Chartboost.CBMediation CBMediationHyprMX {
				get { return GetField ("CBMediationHyprMX", ref CBMediationHyprMX_jfieldId); }
			}

			[Register ("CBMediationMAX")]
			public static Chartboost.CBMediation CBMediationMAX {
				get { return GetField ("CBMediationMAX", ref CBMediationMAX_jfieldId); }
			}

			[Register ("CBMediationMoPub")]
			public static Chartboost.CBMediation CBMediationMoPub {
				get { return GetField ("CBMediationMoPub", ref CBMediationMoPub_jfieldId); }
			}

			[Register ("CBMediationOther")]
			public static Chartboost.CBMediation CBMediationOther {
				get { return GetField ("CBMediationOther", ref CBMediationOther_jfieldId); }
			}

			[Register ("CBMediationironSource")]
			public static Chartboost.CBMediation CBMediationironSource {
				get { return GetField ("CBMediationironSource", ref CBMediationironSource_jfieldId); }
			}

			/// <summary>
			/// Resolves this nested enum class and caches it in its own java_class_handle.
			/// </summary>
			internal static IntPtr class_ref {
				get { return JNIEnv.FindClass ("com/chartboost/sdk/Chartboost$CBMediation", ref java_class_handle); }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return typeof (Chartboost.CBMediation); }
			}

			internal CBMediation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Java enum valueOf matches exact names, including case, so the constant behind the
			/// CBMediationironSource property is looked up by that same spelling.
			/// </summary>
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/chartboost/sdk/Chartboost$CBMediation;", "")]
			public static unsafe Chartboost.CBMediation ValueOf (string name)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/chartboost/sdk/Chartboost$CBMediation;");
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JValue* args = stackalloc JValue [1];
					args [0] = new JValue (native_name);
					return Java.Lang.Object.GetObject<Chartboost.CBMediation> (JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Converts the Java values array into a managed CBMediation array.
			/// </summary>
			[Register ("values", "()[Lcom/chartboost/sdk/Chartboost$CBMediation;", "")]
			public static Chartboost.CBMediation[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/chartboost/sdk/Chartboost$CBMediation;");
				return (Chartboost.CBMediation[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Chartboost.CBMediation));
			}
		}

		/// <summary>
		/// Enum with three constants, each also carrying an integer. A constant can be obtained by
		/// its Java name, by the enum's own name lookup, or by integer.
		/// </summary>
		[Register ("com/chartboost/sdk/Chartboost$CBPIDataUseConsent", DoNotGenerateAcw = true)]
		public sealed class CBPIDataUseConsent : Java.Lang.Enum {
			static IntPtr NO_BEHAVIORAL_jfieldId;
			static IntPtr UNKNOWN_jfieldId;
			static IntPtr YES_BEHAVIORAL_jfieldId;
			internal static IntPtr java_class_handle;
			/// <summary>
			/// getValue is looked up with GetMethodID because it is called on a constant; the other
			/// method IDs here are for static calls.
			/// </summary>
			static IntPtr id_getValue;
			static IntPtr id_getAsCharsArray;
			static IntPtr id_getConsentByName_Ljava_lang_String_;
			static IntPtr id_valueOf_I;
			static IntPtr id_valueOf_Ljava_lang_String_;
			static IntPtr id_values;

			/// <summary>
			/// Same per-constant field-ID caching as the other enums' GetField, with this enum's
			/// type signature.
			/// </summary>
			static Chartboost.CBPIDataUseConsent GetField (string name, ref IntPtr fieldId)
			{
				if (fieldId == IntPtr.Zero)
					fieldId = JNIEnv.GetStaticFieldID (class_ref, name, "Lcom/chartboost/sdk/Chartboost$CBPIDataUseConsent;");
				return Java.Lang.Object.GetObject<Chartboost.CBPIDataUseConsent> (JNIEnv.GetStaticObjectField (class_ref, fieldId), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Managed property names differ from the Java constant names, so GetField is given the
			/// Java spelling NO_BEHAVIORAL.
			/// </summary>
			[Register ("NO_BEHAVIORAL")]
			public static Chartboost.CBPIDataUseConsent NoBehavioral {
				get { return GetField ("NO_BEHAVIORAL", ref NO_BEHAVIORAL_jfieldId); }
			}

			[Register ("UNKNOWN")]
			public static Chartboost.CBPIDataUseConsent Unknown {
				get { return GetField ("UNKNOWN", ref UNKNOWN_jfieldId); }
			}

			[Register ("YES_BEHAVIORAL")]
			public static Chartboost.CBPIDataUseConsent YesBehavioral {
				get { return GetField ("YES_BEHAVIORAL", ref YES_BEHAVIORAL_jfieldId); }
			}

			internal static IntPtr class_ref {
				get { return JNIEnv.FindClass ("com/chartboost/sdk/Chartboost$CBPIDataUseConsent", ref java_class_handle); }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return typeof (Chartboost.CBPIDataUseConsent); }
			}

			internal CBPIDataUseConsent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Integer carried by each constant, read from Java on every access through the
			/// constant's own handle.
			/// </summary>
			public int Value {
				[Register ("getValue", "()I", "")]
				get {
					if (id_getValue == IntPtr.Zero)
						id_getValue = JNIEnv.GetMethodID (class_ref, "getValue", "()I");
					return JNIEnv.CallIntMethod (Handle, id_getValue);
				}
			}

			/// <summary>
			/// Calls the Java method getAsCharsArray and returns its elements as Java-backed
			/// ICharSequence wrappers. The Formatted suffix leaves the plain name free for the
			/// string[] helper below.
			/// </summary>
			[Register ("getAsCharsArray", "()[Ljava/lang/CharSequence;", "")]
			public static Java.Lang.ICharSequence[] GetAsCharsArrayFormatted ()
			{
				if (id_getAsCharsArray == IntPtr.Zero)
					id_getAsCharsArray = JNIEnv.GetStaticMethodID (class_ref, "getAsCharsArray", "()[Ljava/lang/CharSequence;");
				return (Java.Lang.ICharSequence[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod (class_ref, id_getAsCharsArray), JniHandleOwnership.TransferLocalRef, typeof (Java.Lang.ICharSequence));
			}

			/// <summary>
			/// Convenience form without a Register attribute. It calls the method above and
			/// converts each CharSequence to a managed string.
			/// </summary>
			public static string[] GetAsCharsArray ()
			{
				return CharSequence.ArrayToStringArray (GetAsCharsArrayFormatted ());
			}

			/// <summary>
			/// Name lookup through the enum's own getConsentByName, separate from ValueOf(string).
			/// The result is wrapped like any other returned constant.
			/// </summary>
			[Register ("getConsentByName", "(Ljava/lang/String;)Lcom/chartboost/sdk/Chartboost$CBPIDataUseConsent;", "")]
			public static unsafe Chartboost.CBPIDataUseConsent GetConsentByName (string consentName)
			{
				if (id_getConsentByName_Ljava_lang_String_ == IntPtr.Zero)
					id_getConsentByName_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getConsentByName", "(Ljava/lang/String;)Lcom/chartboost/sdk/Chartboost$CBPIDataUseConsent;");
				IntPtr native_consentName = JNIEnv.NewString (consentName);
				try {
					JValue* args = stackalloc JValue [1];
					args [0] = new JValue (native_consentName);
					return Java.Lang.Object.GetObject<Chartboost.CBPIDataUseConsent> (JNIEnv.CallStaticObjectMethod (class_ref, id_getConsentByName_Ljava_lang_String_, args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_consentName);
				}
			}

			/// <summary>
			/// Integer overload, told apart from ValueOf(string) by its "(I)" signature and its own
			/// cache field id_valueOf_I. The int travels in a single JValue slot, and no cleanup is
			/// needed.
			/// </summary>
			[Register ("valueOf", "(I)Lcom/chartboost/sdk/Chartboost$CBPIDataUseConsent;", "")]
			public static unsafe Chartboost.CBPIDataUseConsent ValueOf (int pageType)
			{
				if (id_valueOf_I == IntPtr.Zero)
					id_valueOf_I = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(I)Lcom/chartboost/sdk/Chartboost$CBPIDataUseConsent;");
				JValue* args = stackalloc JValue [1];
				args [0] = new JValue (pageType);
				return Java.Lang.Object.GetObject<Chartboost.CBPIDataUseConsent> (JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_I, args), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Calls Java's enum valueOf, which needs the Java constant name, such as
			/// YES_BEHAVIORAL, not the managed property name YesBehavioral.
			/// </summary>
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/chartboost/sdk/Chartboost$CBPIDataUseConsent;", "")]
			public static unsafe Chartboost.CBPIDataUseConsent ValueOf (string name)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/chartboost/sdk/Chartboost$CBPIDataUseConsent;");
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JValue* args = stackalloc JValue [1];
					args [0] = new JValue (native_name);
					return Java.Lang.Object.GetObject<Chartboost.CBPIDataUseConsent> (JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Converts the Java values array into a managed array of the three constants.
			/// </summary>
			[Register ("values", "()[Lcom/chartboost/sdk/Chartboost$CBPIDataUseConsent;", "")]
			public static Chartboost.CBPIDataUseConsent[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/chartboost/sdk/Chartboost$CBPIDataUseConsent;");
				return (Chartboost.CBPIDataUseConsent[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Chartboost.CBPIDataUseConsent));
			}
		}
	}
}
