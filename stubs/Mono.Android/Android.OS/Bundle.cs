/*
 * Stand-in for Mono.Android's Android.OS types that the binding uses: Bundle and Parcel, peers of
 * the stand-in VM's android/os classes (whose put and write calls store the data), IParcelable and
 * ParcelableWriteFlags.
 */
using System;
using Android.Runtime;

namespace Android.OS {
	[Flags]
	public enum ParcelableWriteFlags {
		None = 0,
		ReturnValue = 1,
	}

	public interface IParcelable {
		int DescribeContents ();
		void WriteToParcel (Parcel dest, ParcelableWriteFlags flags);
	}

	/// <summary>
	/// Android's Bundle extends BaseBundle and is Parcelable; this stub derives from Object
	/// directly and does not implement IParcelable.
	/// </summary>
	[Register ("android/os/Bundle", DoNotGenerateAcw = true)]
	public sealed class Bundle : Java.Lang.Object {
		static IntPtr java_class_handle;
		static IntPtr class_ref {
			get { return JNIEnv.FindClass ("android/os/Bundle", ref java_class_handle); }
		}

		Bundle (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer) {}

		public Bundle ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
			IntPtr ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, ctor), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, ctor);
		}

		T Get<T> (string method, string signature, string key, Func<IntPtr, IntPtr, JValue[], T> call) {
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				return call (Handle, JNIEnv.GetMethodID (class_ref, method, signature), new [] { new JValue (native_key) });
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		public string GetString (string key) {
			return JNIEnv.GetString (Get ("getString", "(Ljava/lang/String;)Ljava/lang/String;", key, JNIEnv.CallObjectMethod), JniHandleOwnership.TransferLocalRef);
		}

		public bool GetBoolean (string key) {
			return Get ("getBoolean", "(Ljava/lang/String;)Z", key, JNIEnv.CallBooleanMethod);
		}

		public int GetInt (string key) {
			return Get ("getInt", "(Ljava/lang/String;)I", key, JNIEnv.CallIntMethod);
		}
	}

	[Register ("android/os/Parcel", DoNotGenerateAcw = true)]
	public sealed class Parcel : Java.Lang.Object {
		static IntPtr java_class_handle;
		static IntPtr class_ref {
			get { return JNIEnv.FindClass ("android/os/Parcel", ref java_class_handle); }
		}

		Parcel (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer) {}

		/// <summary>
		/// Android's Parcel.obtain can hand back a recycled Parcel from a pool, but this stub
		/// always constructs a new Java Parcel and wraps it.
		/// </summary>
		public static Parcel Obtain () {
			IntPtr ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			IntPtr handle = JNIEnv.StartCreateInstance (class_ref, ctor);
			JNIEnv.FinishCreateInstance (handle, class_ref, ctor);
			return new Parcel (handle, JniHandleOwnership.TransferLocalRef);
		}

		public void SetDataPosition (int pos) {
			JNIEnv.CallVoidMethod (Handle, JNIEnv.GetMethodID (class_ref, "setDataPosition", "(I)V"), new JValue (pos));
		}

		public string ReadString () {
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, JNIEnv.GetMethodID (class_ref, "readString", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
		}

		public int ReadInt () {
			return JNIEnv.CallIntMethod (Handle, JNIEnv.GetMethodID (class_ref, "readInt", "()I"));
		}
	}
}
