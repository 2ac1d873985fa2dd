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
		}
	}
}
