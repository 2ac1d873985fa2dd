/*
 * Exposes a Java Task$Builder to managed code. Subclasses implement the abstract setters and
 * Build. The protected properties read and write the Java builder's fields directly, so managed
 * and Java code share one copy of the state. Java reaches the managed overrides through the static
 * n_ callbacks, each of which wraps the Java builder, calls the managed member and hands the
 * returned builder or Task back as a new local reference. Setters return a builder, so calls chain
 * before Build. Method IDs, field IDs and delegates are cached in statics on first use.
 */
using System;
using Android.Runtime;

namespace Android.Gms.Gcm {
	public partial class Task {
		[Register ("com/google/android/gms/gcm/Task$Builder", DoNotGenerateAcw = true)]
		public abstract class Builder : Java.Lang.Object {
			/// <summary>
			/// JNI field IDs for the Java builder's fields. Each is looked up on first access by
			/// the matching property below and reused; zero means not yet resolved.
			/// </summary>
			static IntPtr gcmTaskService_jfieldId;
			static IntPtr isPersisted_jfieldId;
			static IntPtr requiredNetworkState_jfieldId;
			static IntPtr requiresCharging_jfieldId;
			static IntPtr tag_jfieldId;
			static IntPtr updateCurrent_jfieldId;

			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get { return JNIEnv.FindClass ("com/google/android/gms/gcm/Task$Builder", ref java_class_handle); }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return typeof (Task.Builder); }
			}

			/// <summary>
			/// Used when a Java builder already exists, as with BuilderInvoker; the public
			/// constructor below creates a new one instead.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer) {}

			static IntPtr id_ctor;

			[Register (".ctor", "()V", "")]
			public Builder ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
				// A handle already attached means a Java object for this peer exists, so nothing
				// more is created.
				if (Handle != IntPtr.Zero)
					return;
				try {
					// A managed subclass gets a Java object of its own Java type, looked up from
					// GetType(), whose methods call back into the subclass's overrides; a plain
					// Task$Builder would never reach them.
					if (GetType () != typeof (Task.Builder)) {
						// StartCreateInstance allocates the object and returns a local reference
						// that SetHandle takes over through TransferLocalRef. Only then does
						// FinishCreateInstance run the ()V constructor, so Handle is already set
						// if the constructor calls back into managed code.
						SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]), JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
						return;
					}
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
				} finally {
				}
			}

			static Delegate cb_setPersisted_Z;

			static Delegate GetSetPersisted_ZHandler () {
				if (cb_setPersisted_Z == null)
					cb_setPersisted_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetPersisted_Z);
				return cb_setPersisted_Z;
			}

			/// <summary>
			/// Called by Java's setPersisted. It finds the managed builder and runs the override,
			/// and ToLocalJniHandle turns the builder it returns into a new local reference for
			/// Java to receive.
			/// </summary>
			static IntPtr n_SetPersisted_Z (IntPtr jnienv, IntPtr native__this, bool x0) {
				Task.Builder __this = Java.Lang.Object.GetObject<Task.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetPersisted (x0));
			}

			/// <summary>
			/// Each setter returns a Task.Builder so calls can be chained, for example
			/// SetPersisted(true).SetRequiresCharging(false) before Build.
			/// </summary>
			[Register ("setPersisted", "(Z)Lcom/google/android/gms/gcm/Task$Builder;", "GetSetPersisted_ZHandler")]
			public abstract Task.Builder SetPersisted (bool x0);

			static Delegate cb_setRequiredNetwork_I;

			static Delegate GetSetRequiredNetwork_IHandler () {
				if (cb_setRequiredNetwork_I == null)
					cb_setRequiredNetwork_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetRequiredNetwork_I);
				return cb_setRequiredNetwork_I;
			}

			static IntPtr n_SetRequiredNetwork_I (IntPtr jnienv, IntPtr native__this, int x0) {
				Task.Builder __this = Java.Lang.Object.GetObject<Task.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetRequiredNetwork (x0));
			}

			/// <summary>
			/// Takes a plain int that this class passes on unchecked; the Task network constants 0,
			/// 1 and 2 are the named values.
			/// </summary>
			[Register ("setRequiredNetwork", "(I)Lcom/google/android/gms/gcm/Task$Builder;", "GetSetRequiredNetwork_IHandler")]
			public abstract Task.Builder SetRequiredNetwork (int x0);

			static Delegate cb_setRequiresCharging_Z;

			static Delegate GetSetRequiresCharging_ZHandler () {
				if (cb_setRequiresCharging_Z == null)
					cb_setRequiresCharging_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetRequiresCharging_Z);
				return cb_setRequiresCharging_Z;
			}

			static IntPtr n_SetRequiresCharging_Z (IntPtr jnienv, IntPtr native__this, bool x0) {
				Task.Builder __this = Java.Lang.Object.GetObject<Task.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetRequiresCharging (x0));
			}

			[Register ("setRequiresCharging", "(Z)Lcom/google/android/gms/gcm/Task$Builder;", "GetSetRequiresCharging_ZHandler")]
			public abstract Task.Builder SetRequiresCharging (bool x0);

			static Delegate cb_setService_Ljava_lang_Class_;

			static Delegate GetSetService_Ljava_lang_Class_Handler () {
				if (cb_setService_Ljava_lang_Class_ == null)
					cb_setService_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetService_Ljava_lang_Class_);
				return cb_setService_Ljava_lang_Class_;
			}

			static IntPtr n_SetService_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_x0) {
				Task.Builder __this = Java.Lang.Object.GetObject<Task.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The Java Class argument is wrapped without taking over its reference, which the
				// Java caller still owns.
				Java.Lang.Class x0 = Java.Lang.Object.GetObject<Java.Lang.Class> (native_x0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetService (x0));
				return __ret;
			}

			[Register ("setService", "(Ljava/lang/Class;)Lcom/google/android/gms/gcm/Task$Builder;", "GetSetService_Ljava_lang_Class_Handler")]
			public abstract Task.Builder SetService (Java.Lang.Class x0);

			static Delegate cb_setTag_Ljava_lang_String_;

			static Delegate GetSetTag_Ljava_lang_String_Handler () {
				if (cb_setTag_Ljava_lang_String_ == null)
					cb_setTag_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetTag_Ljava_lang_String_);
				return cb_setTag_Ljava_lang_String_;
			}

			static IntPtr n_SetTag_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_x0) {
				Task.Builder __this = Java.Lang.Object.GetObject<Task.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The Java string is copied into a managed string with DoNotTransfer, since the
				// reference belongs to the caller and must not be released here.
				string x0 = JNIEnv.GetString (native_x0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetTag (x0));
				return __ret;
			}

			[Register ("setTag", "(Ljava/lang/String;)Lcom/google/android/gms/gcm/Task$Builder;", "GetSetTag_Ljava_lang_String_Handler")]
			public abstract Task.Builder SetTag (string x0);

			static Delegate cb_setUpdateCurrent_Z;

			static Delegate GetSetUpdateCurrent_ZHandler () {
				if (cb_setUpdateCurrent_Z == null)
					cb_setUpdateCurrent_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetUpdateCurrent_Z);
				return cb_setUpdateCurrent_Z;
			}

			static IntPtr n_SetUpdateCurrent_Z (IntPtr jnienv, IntPtr native__this, bool x0) {
				Task.Builder __this = Java.Lang.Object.GetObject<Task.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetUpdateCurrent (x0));
			}

			[Register ("setUpdateCurrent", "(Z)Lcom/google/android/gms/gcm/Task$Builder;", "GetSetUpdateCurrent_ZHandler")]
			public abstract Task.Builder SetUpdateCurrent (bool x0);

			static Delegate cb_build;

			static Delegate GetBuildHandler () {
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this) {
				Task.Builder __this = Java.Lang.Object.GetObject<Task.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}

			/// <summary>
			/// Build returns a Task, and Java callers receive it through n_Build as a new local
			/// reference.
			/// </summary>
			[Register ("build", "()Lcom/google/android/gms/gcm/Task;", "GetBuildHandler")]
			public abstract Task Build ();

			static Delegate cb_checkConditions;
			static IntPtr id_checkConditions;

			static Delegate GetCheckConditionsHandler () {
				if (cb_checkConditions == null)
					cb_checkConditions = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CheckConditions);
				return cb_checkConditions;
			}

			static void n_CheckConditions (IntPtr jnienv, IntPtr native__this) {
				Task.Builder __this = Java.Lang.Object.GetObject<Task.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.CheckConditions ();
			}

			/// <summary>
			/// Unlike the setters, this method is virtual with a Java body. On the exact
			/// ThresholdType it calls checkConditions virtually. A managed subclass calling
			/// base.CheckConditions gets Java's implementation nonvirtually, so the call does not
			/// loop back through n_CheckConditions.
			/// </summary>
			[Register ("checkConditions", "()V", "GetCheckConditionsHandler")]
			protected virtual void CheckConditions () {
				if (id_checkConditions == IntPtr.Zero)
					id_checkConditions = JNIEnv.GetMethodID (class_ref, "checkConditions", "()V");
				try {
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_checkConditions);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "checkConditions", "()V"));
				} finally {
				}
			}

			/// <summary>
			/// Wraps a Java field rather than a method. Each get reads the field's current value
			/// from the Java object and each set writes it there, so there is no managed copy to
			/// fall out of step.
			/// </summary>
			[Register ("gcmTaskService")]
			protected string GcmTaskService {
				get {
					if (gcmTaskService_jfieldId == IntPtr.Zero)
						gcmTaskService_jfieldId = JNIEnv.GetFieldID (class_ref, "gcmTaskService", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, gcmTaskService_jfieldId);
					// TransferLocalRef releases the local reference from GetObjectField once the
					// string has been copied.
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (gcmTaskService_jfieldId == IntPtr.Zero)
						gcmTaskService_jfieldId = JNIEnv.GetFieldID (class_ref, "gcmTaskService", "Ljava/lang/String;");
					// NewString makes a local reference that the field assignment does not
					// consume. The finally deletes it even when SetField throws, so a failed write
					// leaks nothing.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, gcmTaskService_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Field of the builder, distinct from Task.IsPersisted, which asks a built Task
			/// through its isPersisted method.
			/// </summary>
			[Register ("isPersisted")]
			protected bool IsPersisted {
				get {
					if (isPersisted_jfieldId == IntPtr.Zero)
						isPersisted_jfieldId = JNIEnv.GetFieldID (class_ref, "isPersisted", "Z");
					return JNIEnv.GetBooleanField (Handle, isPersisted_jfieldId);
				}
				set {
					if (isPersisted_jfieldId == IntPtr.Zero)
						isPersisted_jfieldId = JNIEnv.GetFieldID (class_ref, "isPersisted", "Z");
					try {
						JNIEnv.SetField (Handle, isPersisted_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Reads and writes the Java int field directly; no check against the three network
			/// constants happens here.
			/// </summary>
			[Register ("requiredNetworkState")]
			protected int RequiredNetworkState {
				get {
					if (requiredNetworkState_jfieldId == IntPtr.Zero)
						requiredNetworkState_jfieldId = JNIEnv.GetFieldID (class_ref, "requiredNetworkState", "I");
					return JNIEnv.GetIntField (Handle, requiredNetworkState_jfieldId);
				}
				set {
					if (requiredNetworkState_jfieldId == IntPtr.Zero)
						requiredNetworkState_jfieldId = JNIEnv.GetFieldID (class_ref, "requiredNetworkState", "I");
					try {
						JNIEnv.SetField (Handle, requiredNetworkState_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("requiresCharging")]
			protected bool RequiresCharging {
				get {
					if (requiresCharging_jfieldId == IntPtr.Zero)
						requiresCharging_jfieldId = JNIEnv.GetFieldID (class_ref, "requiresCharging", "Z");
					return JNIEnv.GetBooleanField (Handle, requiresCharging_jfieldId);
				}
				set {
					if (requiresCharging_jfieldId == IntPtr.Zero)
						requiresCharging_jfieldId = JNIEnv.GetFieldID (class_ref, "requiresCharging", "Z");
					try {
						JNIEnv.SetField (Handle, requiresCharging_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// The builder's tag field, with the same get and set handling of local references as
			/// GcmTaskService.
			/// </summary>
			[Register ("tag")]
			protected string Tag {
				get {
					if (tag_jfieldId == IntPtr.Zero)
						tag_jfieldId = JNIEnv.GetFieldID (class_ref, "tag", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, tag_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (tag_jfieldId == IntPtr.Zero)
						tag_jfieldId = JNIEnv.GetFieldID (class_ref, "tag", "Ljava/lang/String;");
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, tag_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			[Register ("updateCurrent")]
			protected bool UpdateCurrent {
				get {
					if (updateCurrent_jfieldId == IntPtr.Zero)
						updateCurrent_jfieldId = JNIEnv.GetFieldID (class_ref, "updateCurrent", "Z");
					return JNIEnv.GetBooleanField (Handle, updateCurrent_jfieldId);
				}
				set {
					if (updateCurrent_jfieldId == IntPtr.Zero)
						updateCurrent_jfieldId = JNIEnv.GetFieldID (class_ref, "updateCurrent", "Z");
					try {
						JNIEnv.SetField (Handle, updateCurrent_jfieldId, value);
					} finally {
					}
				}
			}
		}
	}
}
