/*
 * The library's example. It does the device's part only: through the stand-in's JNIEnv it makes a
 * Java Task$Builder, as Java code would hand one over. The rest is what an app does with the
 * binding: wrap the builder, set it up, build a Task, read it, serialise it, and make TaskParams.
 */
using System;
using Android.Gms.Gcm;
using Android.OS;
using Android.Runtime;

namespace GcmExample {
	/// <summary>The service that the task names; only its Java class is used.</summary>
	class SyncService : Java.Lang.Object {
		SyncService ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {}
	}

	static class Program {
		static IntPtr builder_class;

		static int Main () {
			IntPtr klass = JNIEnv.FindClass ("com/google/android/gms/gcm/Task$Builder", ref builder_class);
			IntPtr ctor = JNIEnv.GetMethodID (klass, "<init>", "()V");
			IntPtr handle = JNIEnv.StartCreateInstance (klass, ctor);
			JNIEnv.FinishCreateInstance (handle, klass, ctor);

			Task.Builder builder = Java.Lang.Object.GetObject<Task.Builder> (handle, JniHandleOwnership.TransferLocalRef);
			Task task = builder.SetTag ("sync-contacts")
				.SetService (Java.Lang.Class.FromType (typeof (SyncService)))
				.SetPersisted (true)
				.SetRequiredNetwork (Task.NetworkStateUnmetered)
				.SetRequiresCharging (true)
				.SetUpdateCurrent (false)
				.Build ();
			Console.WriteLine ($"Task {task.Tag} for {task.ServiceName}: persisted {task.IsPersisted}, update current {task.IsUpdateCurrent}, " +
				$"network {task.RequiredNetwork} (unmetered: {task.RequiredNetwork == Task.NetworkStateUnmetered}), charging {task.RequiresCharging}");

			Bundle bundle = new Bundle ();
			task.ToBundle (bundle);
			Console.WriteLine ($"Bundle: tag {bundle.GetString ("tag")}, serviceName {bundle.GetString ("serviceName")}, persisted {bundle.GetBoolean ("persisted")}, " +
				$"updateCurrent {bundle.GetBoolean ("updateCurrent")}, requiredNetwork {bundle.GetInt ("requiredNetwork")}, requiresCharging {bundle.GetBoolean ("requiresCharging")}");

			Parcel parcel = Parcel.Obtain ();
			task.WriteToParcel (parcel, ParcelableWriteFlags.None);
			parcel.SetDataPosition (0);
			Console.WriteLine ($"Parcel (contents {task.DescribeContents ()}): {parcel.ReadString ()}, {parcel.ReadString ()}, " +
				$"{parcel.ReadInt ()}, {parcel.ReadInt ()}, {parcel.ReadInt ()}, {parcel.ReadInt ()}");

			Console.WriteLine ("TaskParams tag: " + new TaskParams ("sync-contacts").Tag);
			return 0;
		}
	}
}
