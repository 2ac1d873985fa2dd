/*
 * One test for each job of the binding, through src as the example joins it, then the error paths
 * they rest on. Java's side is played through the stand-in's JNIEnv, as Java code on a device.
 */
using System;
using Android.OS;
using Android.Runtime;
using Java.Interop;
using Xunit;

namespace Android.Gms.Gcm.Tests {
	/// <summary>
	/// Only the type is used. Class.FromType turns it into the Java class whose name the built task
	/// reports as its service name, "Android.Gms.Gcm.Tests.SyncService".
	/// </summary>
	class SyncService : Java.Lang.Object {
		SyncService ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {}
	}

	/// <summary>
	/// The overrides store into the base's protected properties, so Java calls made on Handle land
	/// here and their effects show in State. Checks counts CheckConditions runs, and Made is what
	/// Build hands back.
	/// </summary>
	class ManagedBuilder : Task.Builder {
		public int Checks;
		public Task Made;
		public Java.Lang.Class Service;

		public override Task.Builder SetPersisted (bool x0) { IsPersisted = x0; return this; }
		public override Task.Builder SetRequiredNetwork (int x0) { RequiredNetworkState = x0; return this; }
		public override Task.Builder SetRequiresCharging (bool x0) { RequiresCharging = x0; return this; }
		/// <summary>
		/// This records the argument only and leaves GcmTaskService unset. The test calls Java's
		/// setService nonvirtually so that State shows a service.
		/// </summary>
		public override Task.Builder SetService (Java.Lang.Class x0) { Service = x0; return this; }
		public override Task.Builder SetTag (string x0) { Tag = x0; return this; }
		public override Task.Builder SetUpdateCurrent (bool x0) { UpdateCurrent = x0; return this; }
		/// <summary>
		/// Build returns Made whatever the settings, so a test must set Made before Java calls
		/// build. Otherwise null comes back.
		/// </summary>
		public override Task Build () { CheckConditions (); return Made; }
		/// <summary>
		/// The count rises once per run. A single Java call must leave it at 1, so
		/// base.CheckConditions has to reach Java's own check without dispatching back into this
		/// override.
		/// </summary>
		protected override void CheckConditions () { Checks++; base.CheckConditions (); }

		/// <summary>
		/// Unset values print their defaults. After the test's calls this reads "managed
		/// Android.Gms.Gcm.Tests.SyncService True 2 False False", with 2 being NetworkStateAny.
		/// </summary>
		public string State => $"{Tag} {GcmTaskService} {IsPersisted} {RequiredNetworkState} {RequiresCharging} {UpdateCurrent}";
	}

	/// <summary>
	/// Java's getTag on this object's handle returns the override, so a tag of "sync" comes back as
	/// "managed sync".
	/// </summary>
	class PrefixedParams : TaskParams {
		public PrefixedParams (string tag)
			: base (tag) {}

		public override string Tag => "managed " + base.Tag;
	}

	public class GcmTests {
		/// <summary>
		/// Each setter returns the builder, so this JNI return type ends every setter signature
		/// below.
		/// </summary>
		const string BuilderSig = "Lcom/google/android/gms/gcm/Task$Builder;";
		/// <summary>
		/// These cache the jclass handles that FindClass fills through ref on first use.
		/// </summary>
		static IntPtr builder_class, params_class;

		static IntPtr BuilderClass => JNIEnv.FindClass ("com/google/android/gms/gcm/Task$Builder", ref builder_class);

		/// <summary>A Java Task$Builder, made as Java code on the device would make one.</summary>
		static IntPtr NewJavaBuilder () {
			// Creation is split into Start and Finish so that the object comes into being as a
			// Java instance through its no-argument constructor. The caller receives a local
			// reference.
			IntPtr ctor = JNIEnv.GetMethodID (BuilderClass, "<init>", "()V");
			IntPtr handle = JNIEnv.StartCreateInstance (BuilderClass, ctor);
			JNIEnv.FinishCreateInstance (handle, BuilderClass, ctor);
			return handle;
		}

		static Task.Builder WrapJavaBuilder () {
			// TransferLocalRef gives the local reference to the wrapper, which then owns it.
			return Java.Lang.Object.GetObject<Task.Builder> (NewJavaBuilder (), JniHandleOwnership.TransferLocalRef);
		}

		static Java.Lang.Class Service => Java.Lang.Class.FromType (typeof (SyncService));

		static Task BuildTask () {
			// Several tests share these settings: tag "sync", persisted, unmetered, charging
			// required and no update of the current task.
			return WrapJavaBuilder ().SetTag ("sync").SetService (Service).SetPersisted (true)
				.SetRequiredNetwork (Task.NetworkStateUnmetered).SetRequiresCharging (true).SetUpdateCurrent (false).Build ();
		}

		[Fact]
		public void JavaBuilderIsWrappedChainedAndBuiltIntoTaskWithItsSettings () {
			Task.Builder builder = WrapJavaBuilder ();
			Assert.Equal ("BuilderInvoker", builder.GetType ().Name);
			// Each setter returns the same wrapper, which lets the chain in BuildTask continue.
			Assert.Same (builder, builder.SetTag ("sync"));

			Task task = BuildTask ();
			Assert.Equal ("sync", task.Tag);
			Assert.Equal ("Android.Gms.Gcm.Tests.SyncService", task.ServiceName);
			Assert.True (task.IsPersisted);
			Assert.False (task.IsUpdateCurrent);
			Assert.Equal (Task.NetworkStateUnmetered, task.RequiredNetwork);
			Assert.NotEqual (Task.NetworkStateAny, task.RequiredNetwork);
			Assert.True (task.RequiresCharging);
		}

		[Fact]
		public void BuilderWithoutTagOrServiceIsRefusedByJavasCheck () {
			// Java rejects a build that lacks either a tag or a service, and its exception reaches
			// managed code as Java.Lang.IllegalArgumentException.
			Assert.Throws<Java.Lang.IllegalArgumentException> (() => WrapJavaBuilder ().SetService (Service).Build ());
			Assert.Throws<Java.Lang.IllegalArgumentException> (() => WrapJavaBuilder ().SetTag ("sync").Build ());
		}

		[Fact]
		public void TaskFillsBundleAndParcel () {
			Task task = BuildTask ();
			Assert.Equal (0, task.DescribeContents ());

			Bundle bundle = new Bundle ();
			task.ToBundle (bundle);
			Assert.Equal ("sync", bundle.GetString ("tag"));
			Assert.Equal ("Android.Gms.Gcm.Tests.SyncService", bundle.GetString ("serviceName"));
			Assert.True (bundle.GetBoolean ("persisted"));
			Assert.False (bundle.GetBoolean ("updateCurrent"));
			Assert.Equal (Task.NetworkStateUnmetered, bundle.GetInt ("requiredNetwork"));
			Assert.True (bundle.GetBoolean ("requiresCharging"));

			Parcel parcel = Parcel.Obtain ();
			task.WriteToParcel (parcel, ParcelableWriteFlags.ReturnValue);
			// The position has to be rewound to the start before reading back what was written.
			parcel.SetDataPosition (0);
			Assert.Equal ("Android.Gms.Gcm.Tests.SyncService", parcel.ReadString ());
			Assert.Equal ("sync", parcel.ReadString ());
			// The first int, 0, can only be updateCurrent, because that is the task's only false
			// flag.
			Assert.Equal (new [] { 0, 1, Task.NetworkStateUnmetered, 1 }, new [] { parcel.ReadInt (), parcel.ReadInt (), parcel.ReadInt (), parcel.ReadInt () });
		}

		[Fact]
		public void JavaCallsReachManagedBuilderOverridesAndGetTheirResults () {
			ManagedBuilder builder = new ManagedBuilder ();
			IntPtr tag = JNIEnv.NewString ("managed");
			// A virtual Java call on the managed object's handle dispatches to the override. The
			// returned reference maps back to the same managed instance.
			IntPtr returned = JNIEnv.CallObjectMethod (builder.Handle, JNIEnv.GetMethodID (BuilderClass, "setTag", "(Ljava/lang/String;)" + BuilderSig), new JValue (tag));
			Assert.Same (builder, Java.Lang.Object.GetObject<Task.Builder> (returned, JniHandleOwnership.TransferLocalRef));
			JNIEnv.CallObjectMethod (builder.Handle, JNIEnv.GetMethodID (BuilderClass, "setRequiredNetwork", "(I)" + BuilderSig), new JValue (Task.NetworkStateAny));
			JNIEnv.CallObjectMethod (builder.Handle, JNIEnv.GetMethodID (BuilderClass, "setPersisted", "(Z)" + BuilderSig), new JValue (true));
			JNIEnv.CallObjectMethod (builder.Handle, JNIEnv.GetMethodID (BuilderClass, "setService", "(Ljava/lang/Class;)" + BuilderSig), new JValue (Service));
			Assert.NotNull (builder.Service);
			// Java's own setService, called nonvirtually, writes the field that the protected property reads.
			JNIEnv.CallNonvirtualObjectMethod (builder.Handle, BuilderClass, JNIEnv.GetMethodID (BuilderClass, "setService", "(Ljava/lang/Class;)" + BuilderSig), new JValue (Service));
			Assert.Equal ("managed Android.Gms.Gcm.Tests.SyncService True 2 False False", builder.State);

			builder.Made = BuildTask ();
			// Java's build reaches the Build override, which returns Made, and Checks rises to 1.
			IntPtr built = JNIEnv.CallObjectMethod (builder.Handle, JNIEnv.GetMethodID (BuilderClass, "build", "()Lcom/google/android/gms/gcm/Task;"));
			Assert.Same (builder.Made, Java.Lang.Object.GetObject<Task> (built, JniHandleOwnership.TransferLocalRef));
			Assert.Equal (1, builder.Checks);
		}

		[Fact]
		public void ManagedCheckConditionsRunsJavasCheckOnceWithoutLooping () {
			ManagedBuilder builder = new ManagedBuilder ();
			IntPtr check = JNIEnv.GetMethodID (BuilderClass, "checkConditions", "()V");
			// Java's check throws because no tag or service has been set. A count of 1 shows that
			// it ran once.
			Assert.Throws<Java.Lang.IllegalArgumentException> (() => JNIEnv.CallVoidMethod (builder.Handle, check));
			Assert.Equal (1, builder.Checks);
		}

		[Fact]
		public void TaskParamsKeepTheirTagAndJavaGetsTheManagedOverride () {
			Assert.Equal ("sync", new TaskParams ("sync").Tag);

			IntPtr klass = JNIEnv.FindClass ("com/google/android/gms/gcm/TaskParams", ref params_class);
			IntPtr ctor = JNIEnv.GetMethodID (klass, "<init>", "(Ljava/lang/String;)V");
			IntPtr tag = JNIEnv.NewString ("from java");
			// The constructor argument is passed to both Start and Finish, just as the no-argument
			// builder passes its constructor to both.
			IntPtr handle = JNIEnv.StartCreateInstance (klass, ctor, new JValue (tag));
			JNIEnv.FinishCreateInstance (handle, klass, ctor, new JValue (tag));
			Assert.Equal ("from java", Java.Lang.Object.GetObject<TaskParams> (handle, JniHandleOwnership.TransferLocalRef).Tag);

			PrefixedParams managed = new PrefixedParams ("sync");
			IntPtr getTag = JNIEnv.GetMethodID (klass, "getTag", "()Ljava/lang/String;");
			Assert.Equal ("managed sync", JNIEnv.GetString (JNIEnv.CallObjectMethod (managed.Handle, getTag), JniHandleOwnership.TransferLocalRef));
		}

		[Fact]
		public void RegistrationsResolveBoundClassesAndNothingForTypesNotHeld () {
			// Even when the requested type is Java.Lang.Object, the registered Java class picks
			// BuilderInvoker.
			Java.Lang.Object plain = Java.Lang.Object.GetObject<Java.Lang.Object> (NewJavaBuilder (), JniHandleOwnership.TransferLocalRef);
			Assert.Equal ("BuilderInvoker", plain.GetType ().Name);
			Assert.Equal (typeof (Task.Builder), TypeManager.GetJavaToManagedType ("com/google/android/gms/gcm/Task$Builder"));
			// Types without a registration give null instead of a type.
			Assert.Null (TypeManager.GetJavaToManagedType ("com/google/android/gms/gcm/GcmNetworkManager"));
			Assert.Null (TypeManager.GetJavaToManagedType ("com/google/android/gms/iid/InstanceID"));
		}
	}
}
