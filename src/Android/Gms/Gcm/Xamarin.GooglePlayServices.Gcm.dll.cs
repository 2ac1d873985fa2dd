/*
 * Binds the Java TaskParams class and gives Java Task objects a managed wrapper class, and
 * registers lookup tables that map Java class names in two packages to managed type names. Managed
 * code reading Tag calls into Java through a cached method ID. When Java calls getTag on a managed
 * subclass, the runtime reaches n_GetTag through the delegate from GetGetTagHandler.
 * RegisterPackages hands TypeManager two package prefixes with matching lookup functions, and each
 * function builds its table on first use and resolves entries through Lookup.
 */
using System;
using System.Linq;
using System.Text;
using Android.Runtime;

namespace Android.Gms.Gcm
{
	/// <summary>
	/// DoNotGenerateAcw=true stops a Java callable wrapper from being generated, so this class only
	/// wraps Java Task instances that already exist.
	/// </summary>
	[global::Android.Runtime.Register ("com/google/android/gms/gcm/Task", DoNotGenerateAcw=true)]
	internal class TaskInvoker : global::Android.Gms.Gcm.Task {
		/// <summary>
		/// Wraps an existing JNI handle, and transfer tells the base class how to treat ownership
		/// of that reference.
		/// </summary>
		public TaskInvoker (System.IntPtr handle, JniHandleOwnership transfer)
			: base (handle, transfer)
		{
		}
		protected override Type ThresholdType {
			get { return typeof (TaskInvoker); }
		}
	}
	[global::Android.Runtime.Register ("com/google/android/gms/gcm/TaskParams", DoNotGenerateAcw=true)]
	public class TaskParams : global::Java.Lang.Object {
		/// <summary>
		/// Starts as zero and is filled in by FindClass on the first class_ref read, then reused on
		/// later reads.
		/// </summary>
		internal new static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/gms/gcm/TaskParams", ref java_class_handle);
			}
		}
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		protected override Type ThresholdType {
			get { return typeof (TaskParams); }
		}
		static IntPtr id_ctor_Ljava_lang_String_;
		
		protected TaskParams (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe TaskParams (string p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () != typeof (TaskParams)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;)V", __args), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;)V", __args);
					return;
				}
				if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
		static Delegate cb_getTag;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on Tag names this method, so the runtime can bind Java's getTag
		/// to n_GetTag, and the delegate is created only once.
		/// </summary>
		static Delegate GetGetTagHandler ()
		{
			if (cb_getTag == null)
				cb_getTag = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTag);
			return cb_getTag;
		}

		/// <summary>
		/// Wraps the Java this-pointer without taking ownership, reads the managed Tag, which may
		/// be an override, and returns it as a new Java string.
		/// </summary>
		static IntPtr n_GetTag (IntPtr jnienv, IntPtr native__this)
		{
			global::Android.Gms.Gcm.TaskParams __this = global::Java.Lang.Object.GetObject<global::Android.Gms.Gcm.TaskParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Tag);
		}
#pragma warning restore 0169
		static IntPtr id_getTag;
		public virtual unsafe string Tag {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.gcm']/class[@name='TaskParams']/method[@name='getTag' and count(parameter)=0]"
			[Register ("getTag", "()Ljava/lang/String;", "GetGetTagHandler")]
			get {
				// The method ID is looked up only once and cached in the static field.
				if (id_getTag == IntPtr.Zero)
					id_getTag = JNIEnv.GetMethodID (class_ref, "getTag", "()Ljava/lang/String;");
				try {

					// An exact TaskParams uses a virtual call. A managed subclass uses a
					// nonvirtual call on ThresholdClass, so a subclass override that calls
					// base.Tag runs Java's getTag instead of dispatching back through n_GetTag
					// into itself.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getTag), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTag", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

	}
}

namespace Java.Interop {
	class __TypeRegistrations {
		static string[] package_com_google_android_gms_gcm_mappings;
		static string[] package_com_google_android_gms_iid_mappings;

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (new[] {
				"com/google/android/gms/gcm",
				"com/google/android/gms/iid"
			}, new Converter<string,Type>[] {
				lookup_com_google_android_gms_gcm_package,
				lookup_com_google_android_gms_iid_package
			});
		}

		/// <summary>
		/// Returns null when the table has no entry for javaType, and otherwise resolves the
		/// managed name with Type.GetType.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			string managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			if (managedType == null)
				return null;
			return Type.GetType (managedType);
		}

		static Type lookup_com_google_android_gms_gcm_package (string klass)
		{
			if (package_com_google_android_gms_gcm_mappings == null) {
				// Each entry pairs a Java name with a managed name separated by a colon. The Java
				// nested-class separator "$" becomes "+" on the managed side, as in Task$Builder.
				package_com_google_android_gms_gcm_mappings = new string[] {
					"com/google/android/gms/gcm/GcmListenerService:Android.Gms.Gcm.GcmListenerService",
					"com/google/android/gms/gcm/GcmNetworkManager:Android.Gms.Gcm.GcmNetworkManager",
					"com/google/android/gms/gcm/GcmPubSub:Android.Gms.Gcm.GcmPubSub",
					"com/google/android/gms/gcm/GcmReceiver:Android.Gms.Gcm.GcmReceiver",
					"com/google/android/gms/gcm/GcmTaskService:Android.Gms.Gcm.GcmTaskService",
					"com/google/android/gms/gcm/GoogleCloudMessaging:Android.Gms.Gcm.GoogleCloudMessaging",
					"com/google/android/gms/gcm/PendingCallback:Android.Gms.Gcm.PendingCallback",
					"com/google/android/gms/gcm/Task:Android.Gms.Gcm.Task",
					"com/google/android/gms/gcm/Task$Builder:Android.Gms.Gcm.Task+Builder",
					"com/google/android/gms/gcm/TaskParams:Android.Gms.Gcm.TaskParams",
				};
			}

			return Lookup (package_com_google_android_gms_gcm_mappings, klass);
		}

		static Type lookup_com_google_android_gms_iid_package (string klass)
		{
			if (package_com_google_android_gms_iid_mappings == null) {
				package_com_google_android_gms_iid_mappings = new string[] {
					"com/google/android/gms/iid/InstanceID:Android.Gms.Gcm.Iid.InstanceID",
					"com/google/android/gms/iid/InstanceIDListenerService:Android.Gms.Gcm.Iid.InstanceIDListenerService",
					"com/google/android/gms/iid/MessengerCompat:Android.Gms.Gcm.Iid.MessengerCompat",
				};
			}

			return Lookup (package_com_google_android_gms_iid_mappings, klass);
		}
	}
} // Java.Interop
