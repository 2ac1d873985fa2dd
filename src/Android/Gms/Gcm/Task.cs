/*
 * Exposes a Java Task's settings to managed code and lets Java reach managed overrides of them
 * through JNI. Each method-backed member follows one pattern. A static method ID is resolved on
 * first use against class_ref. An accessor calls the Java method virtually or nonvirtually,
 * depending on ThresholdType. A static n_ callback with a cached delegate lets Java land on the
 * managed member. The describeContents, toBundle and writeToParcel callbacks carry Java calls to
 * the managed DescribeContents, ToBundle and WriteToParcel. The only shared state is these cached
 * class, method and delegate handles, each filled lazily.
 */
using System;
using Android.OS;
using Android.Runtime;

namespace Android.Gms.Gcm {
	[Register ("com/google/android/gms/gcm/Task", DoNotGenerateAcw = true)]
	public abstract partial class Task : Java.Lang.Object, IParcelable {
		/// <summary>
		/// Java's network codes, copied as plain ints. RequiredNetwork and
		/// Builder.SetRequiredNetwork take and return int, so nothing here keeps a value within 0,
		/// 1 and 2. Comparisons against these names stay correct even though the digits carry no
		/// type.
		/// </summary>
		[Register ("NETWORK_STATE_ANY")]
		public const int NetworkStateAny = 2;
		[Register ("NETWORK_STATE_CONNECTED")]
		public const int NetworkStateConnected = 0;
		[Register ("NETWORK_STATE_UNMETERED")]
		public const int NetworkStateUnmetered = 1;
		[Register ("UNINITIALIZED")]
		protected const long Uninitialized = -1;

		/// <summary>
		/// Zero until class_ref first runs. FindClass stores the looked-up class handle here
		/// through the ref argument and returns the stored handle on later calls, so the lookup by
		/// name happens once.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/google/android/gms/gcm/Task", ref java_class_handle); }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType together pick the dispatch path in every accessor
		/// below. When the object's runtime type equals ThresholdType, the Java method is called
		/// virtually; otherwise the implementation in ThresholdClass is called nonvirtually.
		/// Subclasses can override either, as BuilderInvoker does with ThresholdType.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (Task); }
		}

		/// <summary>
		/// Wraps a Java object that already exists. transfer tells the base whether it takes over
		/// javaReference, for instance TransferLocalRef for a handle fresh from a JNI call, or
		/// DoNotTransfer when the caller keeps it.
		/// </summary>
		protected Task (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer) {}

		/// <summary>
		/// cb_ holds the delegate handed to Java and id_ the resolved method ID; both start null or
		/// zero and are filled on first use. Holding the delegate in a static field keeps it
		/// reachable for as long as Java might call through it.
		/// </summary>
		static Delegate cb_isPersisted;
		static IntPtr id_isPersisted;

		/// <summary>
		/// Named as the third argument of the Register attribute on IsPersisted. The runtime can
		/// therefore find it by name and obtain the n_IsPersisted delegate when Java's isPersisted
		/// has to be routed into managed code.
		/// </summary>
		static Delegate GetIsPersistedHandler () {
			if (cb_isPersisted == null)
				cb_isPersisted = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsPersisted);
			return cb_isPersisted;
		}

		/// <summary>
		/// Java's entry point. native__this is turned back into its managed Task without taking
		/// over the reference, which belongs to the calling Java frame. The managed IsPersisted
		/// property, possibly overridden, then supplies the answer.
		/// </summary>
		static bool n_IsPersisted (IntPtr jnienv, IntPtr native__this) {
			Task __this = Java.Lang.Object.GetObject<Task> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsPersisted;
		}

		public virtual bool IsPersisted {
			[Register ("isPersisted", "()Z", "GetIsPersistedHandler")]
			get {
				// The ID is looked up once on class_ref, the Java Task class. Method IDs stay
				// valid while the class is loaded, so later calls skip the lookup.
				if (id_isPersisted == IntPtr.Zero)
					id_isPersisted = JNIEnv.GetMethodID (class_ref, "isPersisted", "()Z");
				try {
					// Suppose a managed subclass's override calls base.IsPersisted. A virtual call
					// would send Java back to n_IsPersisted and into the override again, recursing
					// without end. Calling nonvirtually on ThresholdClass runs Java's own
					// isPersisted instead.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isPersisted);
					// Unlike the virtual branch, this branch asks ThresholdClass for the method ID
					// on every call instead of caching it.
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isPersisted", "()Z"));
				} finally {
				}
			}
		}

		static Delegate cb_isUpdateCurrent;
		static IntPtr id_isUpdateCurrent;

		static Delegate GetIsUpdateCurrentHandler () {
			if (cb_isUpdateCurrent == null)
				cb_isUpdateCurrent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsUpdateCurrent);
			return cb_isUpdateCurrent;
		}

		static bool n_IsUpdateCurrent (IntPtr jnienv, IntPtr native__this) {
			Task __this = Java.Lang.Object.GetObject<Task> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsUpdateCurrent;
		}

		public virtual bool IsUpdateCurrent {
			[Register ("isUpdateCurrent", "()Z", "GetIsUpdateCurrentHandler")]
			get {
				if (id_isUpdateCurrent == IntPtr.Zero)
					id_isUpdateCurrent = JNIEnv.GetMethodID (class_ref, "isUpdateCurrent", "()Z");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isUpdateCurrent);
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isUpdateCurrent", "()Z"));
				} finally {
				}
			}
		}

		static Delegate cb_getRequiredNetwork;
		static IntPtr id_getRequiredNetwork;

		static Delegate GetGetRequiredNetworkHandler () {
			if (cb_getRequiredNetwork == null)
				cb_getRequiredNetwork = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRequiredNetwork);
			return cb_getRequiredNetwork;
		}

		static int n_GetRequiredNetwork (IntPtr jnienv, IntPtr native__this) {
			Task __this = Java.Lang.Object.GetObject<Task> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RequiredNetwork;
		}

		/// <summary>
		/// Returns Java's int unchanged; a returned 1 equals NetworkStateUnmetered, and no mapping
		/// to an enum takes place.
		/// </summary>
		public virtual int RequiredNetwork {
			[Register ("getRequiredNetwork", "()I", "GetGetRequiredNetworkHandler")]
			get {
				if (id_getRequiredNetwork == IntPtr.Zero)
					id_getRequiredNetwork = JNIEnv.GetMethodID (class_ref, "getRequiredNetwork", "()I");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getRequiredNetwork);
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRequiredNetwork", "()I"));
				} finally {
				}
			}
		}

		static Delegate cb_getRequiresCharging;
		static IntPtr id_getRequiresCharging;

		static Delegate GetGetRequiresChargingHandler () {
			if (cb_getRequiresCharging == null)
				cb_getRequiresCharging = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetRequiresCharging);
			return cb_getRequiresCharging;
		}

		static bool n_GetRequiresCharging (IntPtr jnienv, IntPtr native__this) {
			Task __this = Java.Lang.Object.GetObject<Task> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RequiresCharging;
		}

		public virtual bool RequiresCharging {
			[Register ("getRequiresCharging", "()Z", "GetGetRequiresChargingHandler")]
			get {
				if (id_getRequiresCharging == IntPtr.Zero)
					id_getRequiresCharging = JNIEnv.GetMethodID (class_ref, "getRequiresCharging", "()Z");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_getRequiresCharging);
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRequiresCharging", "()Z"));
				} finally {
				}
			}
		}

		static Delegate cb_getServiceName;
		static IntPtr id_getServiceName;

		static Delegate GetGetServiceNameHandler () {
			if (cb_getServiceName == null)
				cb_getServiceName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetServiceName);
			return cb_getServiceName;
		}

		static IntPtr n_GetServiceName (IntPtr jnienv, IntPtr native__this) {
			Task __this = Java.Lang.Object.GetObject<Task> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString creates a new Java string reference from the managed value, and that
			// reference becomes Java's return value.
			return JNIEnv.NewString (__this.ServiceName);
		}

		public virtual string ServiceName {
			[Register ("getServiceName", "()Ljava/lang/String;", "GetGetServiceNameHandler")]
			get {
				if (id_getServiceName == IntPtr.Zero)
					id_getServiceName = JNIEnv.GetMethodID (class_ref, "getServiceName", "()Ljava/lang/String;");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getServiceName), JniHandleOwnership.TransferLocalRef);
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getServiceName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getTag;
		static IntPtr id_getTag;

		static Delegate GetGetTagHandler () {
			if (cb_getTag == null)
				cb_getTag = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTag);
			return cb_getTag;
		}

		static IntPtr n_GetTag (IntPtr jnienv, IntPtr native__this) {
			Task __this = Java.Lang.Object.GetObject<Task> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Tag);
		}

		public virtual string Tag {
			[Register ("getTag", "()Ljava/lang/String;", "GetGetTagHandler")]
			get {
				if (id_getTag == IntPtr.Zero)
					id_getTag = JNIEnv.GetMethodID (class_ref, "getTag", "()Ljava/lang/String;");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getTag), JniHandleOwnership.TransferLocalRef);
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTag", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_describeContents;
		static IntPtr id_describeContents;

		static Delegate GetDescribeContentsHandler () {
			if (cb_describeContents == null)
				cb_describeContents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_DescribeContents);
			return cb_describeContents;
		}

		static int n_DescribeContents (IntPtr jnienv, IntPtr native__this) {
			Task __this = Java.Lang.Object.GetObject<Task> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DescribeContents ();
		}

		[Register ("describeContents", "()I", "GetDescribeContentsHandler")]
		public virtual int DescribeContents () {
			if (id_describeContents == IntPtr.Zero)
				id_describeContents = JNIEnv.GetMethodID (class_ref, "describeContents", "()I");
			try {
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_describeContents);
				return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "describeContents", "()I"));
			} finally {
			}
		}

		[Register ("toBundle", "(Landroid/os/Bundle;)V", "GetToBundle_Landroid_os_Bundle_Handler")]
		public virtual void ToBundle (Bundle bundle) {
			if (id_toBundle_Landroid_os_Bundle_ == IntPtr.Zero)
				id_toBundle_Landroid_os_Bundle_ = JNIEnv.GetMethodID (class_ref, "toBundle", "(Landroid/os/Bundle;)V");
			try {
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (bundle.Handle);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_toBundle_Landroid_os_Bundle_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "toBundle", "(Landroid/os/Bundle;)V"), __args);
			} finally {
			}
		}

		[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
		public virtual void WriteToParcel (Parcel parcel, ParcelableWriteFlags flags) {
			if (id_writeToParcel_Landroid_os_Parcel_I == IntPtr.Zero)
				id_writeToParcel_Landroid_os_Parcel_I = JNIEnv.GetMethodID (class_ref, "writeToParcel", "(Landroid/os/Parcel;I)V");
			try {
				JValue[] __args = new JValue [2];
				__args [0] = new JValue (parcel.Handle);
				__args [1] = new JValue ((int) flags);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_writeToParcel_Landroid_os_Parcel_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeToParcel", "(Landroid/os/Parcel;I)V"), __args);
			} finally {
			}
		}

		static Delegate cb_toBundle_Landroid_os_Bundle_;
		static IntPtr id_toBundle_Landroid_os_Bundle_;

		static Delegate GetToBundle_Landroid_os_Bundle_Handler () {
			if (cb_toBundle_Landroid_os_Bundle_ == null)
				cb_toBundle_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ToBundle_Landroid_os_Bundle_);
			return cb_toBundle_Landroid_os_Bundle_;
		}

		static void n_ToBundle_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bundle) {
			Task __this = Java.Lang.Object.GetObject<Task> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Bundle is wrapped with DoNotTransfer because Java still owns it. The managed
			// ToBundle receives the wrapper, and any change made through it lands in the same Java
			// Bundle.
			Bundle bundle = Java.Lang.Object.GetObject<Bundle> (native_bundle, JniHandleOwnership.DoNotTransfer);
			__this.ToBundle (bundle);
		}

		static Delegate cb_writeToParcel_Landroid_os_Parcel_I;
		static IntPtr id_writeToParcel_Landroid_os_Parcel_I;

		static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler () {
			if (cb_writeToParcel_Landroid_os_Parcel_I == null)
				cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_WriteToParcel_Landroid_os_Parcel_I);
			return cb_writeToParcel_Landroid_os_Parcel_I;
		}

		static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_parcel, int native_flags) {
			Task __this = Java.Lang.Object.GetObject<Task> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Parcel parcel = Java.Lang.Object.GetObject<Parcel> (native_parcel, JniHandleOwnership.DoNotTransfer);
			// A C# enum cast accepts any int, so flag bits with no named ParcelableWriteFlags
			// member reach WriteToParcel unchanged rather than failing.
			ParcelableWriteFlags flags = (ParcelableWriteFlags) native_flags;
			__this.WriteToParcel (parcel, flags);
		}
	}
}
