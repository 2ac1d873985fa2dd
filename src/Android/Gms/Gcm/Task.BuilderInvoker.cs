/*
 * Gives the abstract Builder a concrete class that wraps an existing Java Task$Builder handle, so
 * such objects can be used from managed code; its Build asks Java to build and wraps the result.
 */
using System;
using Android.Runtime;

namespace Android.Gms.Gcm {
	public partial class Task {
		[Register ("com/google/android/gms/gcm/Task$Builder", DoNotGenerateAcw = true)]
		internal partial class BuilderInvoker : Android.Gms.Gcm.Task.Builder {
			static IntPtr id_build;
			static IntPtr id_setPersisted_Z;
			static IntPtr id_setRequiredNetwork_I;
			static IntPtr id_setRequiresCharging_Z;
			static IntPtr id_setService_Ljava_lang_Class_;
			static IntPtr id_setTag_Ljava_lang_String_;
			static IntPtr id_setUpdateCurrent_Z;

			public BuilderInvoker (IntPtr handle, JniHandleOwnership transfer)
				: base (handle, transfer) {}

			/// <summary>
			/// Matching its own type sends inherited members such as CheckConditions down the
			/// virtual call path.
			/// </summary>
			protected override Type ThresholdType {
				get { return typeof (BuilderInvoker); }
			}

			[Register ("build", "()Lcom/google/android/gms/gcm/Task;", "GetBuildHandler")]
			public override Android.Gms.Gcm.Task Build () {
				if (id_build == IntPtr.Zero)
					id_build = JNIEnv.GetMethodID (Android.Gms.Gcm.Task.Builder.class_ref, "build", "()Lcom/google/android/gms/gcm/Task;");
				try {
					// TransferLocalRef releases the JNI result once it is wrapped.
					return Java.Lang.Object.GetObject<Android.Gms.Gcm.Task> (JNIEnv.CallObjectMethod  (Handle, id_build), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			[Register ("setPersisted", "(Z)Lcom/google/android/gms/gcm/Task$Builder;", "GetSetPersisted_ZHandler")]
			public override Android.Gms.Gcm.Task.Builder SetPersisted (bool x0) {
				if (id_setPersisted_Z == IntPtr.Zero)
					id_setPersisted_Z = JNIEnv.GetMethodID (Android.Gms.Gcm.Task.Builder.class_ref, "setPersisted", "(Z)Lcom/google/android/gms/gcm/Task$Builder;");
				try {
					JValue[] __args = new JValue [1];
					__args [0] = new JValue (x0);
					return Java.Lang.Object.GetObject<Android.Gms.Gcm.Task.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setPersisted_Z, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			[Register ("setRequiredNetwork", "(I)Lcom/google/android/gms/gcm/Task$Builder;", "GetSetRequiredNetwork_IHandler")]
			public override Android.Gms.Gcm.Task.Builder SetRequiredNetwork (int x0) {
				if (id_setRequiredNetwork_I == IntPtr.Zero)
					id_setRequiredNetwork_I = JNIEnv.GetMethodID (Android.Gms.Gcm.Task.Builder.class_ref, "setRequiredNetwork", "(I)Lcom/google/android/gms/gcm/Task$Builder;");
				try {
					JValue[] __args = new JValue [1];
					__args [0] = new JValue (x0);
					return Java.Lang.Object.GetObject<Android.Gms.Gcm.Task.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setRequiredNetwork_I, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			[Register ("setRequiresCharging", "(Z)Lcom/google/android/gms/gcm/Task$Builder;", "GetSetRequiresCharging_ZHandler")]
			public override Android.Gms.Gcm.Task.Builder SetRequiresCharging (bool x0) {
				if (id_setRequiresCharging_Z == IntPtr.Zero)
					id_setRequiresCharging_Z = JNIEnv.GetMethodID (Android.Gms.Gcm.Task.Builder.class_ref, "setRequiresCharging", "(Z)Lcom/google/android/gms/gcm/Task$Builder;");
				try {
					JValue[] __args = new JValue [1];
					__args [0] = new JValue (x0);
					return Java.Lang.Object.GetObject<Android.Gms.Gcm.Task.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setRequiresCharging_Z, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			[Register ("setService", "(Ljava/lang/Class;)Lcom/google/android/gms/gcm/Task$Builder;", "GetSetService_Ljava_lang_Class_Handler")]
			public override Android.Gms.Gcm.Task.Builder SetService (Java.Lang.Class x0) {
				if (id_setService_Ljava_lang_Class_ == IntPtr.Zero)
					id_setService_Ljava_lang_Class_ = JNIEnv.GetMethodID (Android.Gms.Gcm.Task.Builder.class_ref, "setService", "(Ljava/lang/Class;)Lcom/google/android/gms/gcm/Task$Builder;");
				try {
					JValue[] __args = new JValue [1];
					__args [0] = new JValue (x0);
					return Java.Lang.Object.GetObject<Android.Gms.Gcm.Task.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setService_Ljava_lang_Class_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			[Register ("setTag", "(Ljava/lang/String;)Lcom/google/android/gms/gcm/Task$Builder;", "GetSetTag_Ljava_lang_String_Handler")]
			public override Android.Gms.Gcm.Task.Builder SetTag (string x0) {
				if (id_setTag_Ljava_lang_String_ == IntPtr.Zero)
					id_setTag_Ljava_lang_String_ = JNIEnv.GetMethodID (Android.Gms.Gcm.Task.Builder.class_ref, "setTag", "(Ljava/lang/String;)Lcom/google/android/gms/gcm/Task$Builder;");
				IntPtr native_x0 = JNIEnv.NewString (x0);
				try {
					JValue[] __args = new JValue [1];
					__args [0] = new JValue (native_x0);
					return Java.Lang.Object.GetObject<Android.Gms.Gcm.Task.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setTag_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_x0);
				}
			}

			[Register ("setUpdateCurrent", "(Z)Lcom/google/android/gms/gcm/Task$Builder;", "GetSetUpdateCurrent_ZHandler")]
			public override Android.Gms.Gcm.Task.Builder SetUpdateCurrent (bool x0) {
				if (id_setUpdateCurrent_Z == IntPtr.Zero)
					id_setUpdateCurrent_Z = JNIEnv.GetMethodID (Android.Gms.Gcm.Task.Builder.class_ref, "setUpdateCurrent", "(Z)Lcom/google/android/gms/gcm/Task$Builder;");
				try {
					JValue[] __args = new JValue [1];
					__args [0] = new JValue (x0);
					return Java.Lang.Object.GetObject<Android.Gms.Gcm.Task.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setUpdateCurrent_Z, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}
