/*
 * Stand-in for the Java classes that the Android device would have loaded: java/lang Object,
 * String and Class, android/os Bundle and Parcel, and the GCM library's Task, Task$Builder and
 * TaskParams, written from the binding's callers. Their bodies run inside the stand-in's Java VM.
 */
using System;
using System.Collections.Generic;

namespace Android.Runtime {
	static partial class JavaVM {
		const string BuilderSig = "Lcom/google/android/gms/gcm/Task$Builder;";

		/// <summary>
		/// A Task's fields in the order that writeToParcel writes them: the name, which is also
		/// the key that toBundle puts it under, its type, and the builder field it is made from.
		/// </summary>
		static readonly string[][] task_fields = {
			new [] { "serviceName", "Ljava/lang/String;", "gcmTaskService" },
			new [] { "tag", "Ljava/lang/String;", "tag" },
			new [] { "updateCurrent", "Z", "updateCurrent" },
			new [] { "persisted", "Z", "isPersisted" },
			new [] { "requiredNetwork", "I", "requiredNetworkState" },
			new [] { "requiresCharging", "Z", "requiresCharging" },
		};

		static JavaBody Setter (string field) {
			return (self, a) => { self.Set (field, a [0]); return self; };
		}

		static JavaBody Getter (string field) {
			return (self, a) => self.Get (field);
		}

		static void LoadDeviceClasses () {
			JavaClass obj = Define ("java/lang/Object", null)
				.Method ("<init>", "()V", (self, a) => null);
			Define ("java/lang/String", obj);
			Define ("java/lang/Class", obj);

			Define ("android/os/Bundle", obj)
				.Method ("<init>", "()V", (self, a) => self.Native = new Dictionary<string, object> ())
				.Method ("putString", "(Ljava/lang/String;Ljava/lang/String;)V", Put)
				.Method ("putBoolean", "(Ljava/lang/String;Z)V", Put)
				.Method ("putInt", "(Ljava/lang/String;I)V", Put)
				.Method ("getString", "(Ljava/lang/String;)Ljava/lang/String;", (self, a) => Entry (self, a [0], null))
				.Method ("getBoolean", "(Ljava/lang/String;)Z", (self, a) => Entry (self, a [0], false))
				.Method ("getInt", "(Ljava/lang/String;)I", (self, a) => Entry (self, a [0], 0));

			// The data position counts values, not bytes.
			Define ("android/os/Parcel", obj)
				.Field ("dataPosition", "I")
				.Method ("<init>", "()V", (self, a) => self.Native = new List<object> ())
				.Method ("writeString", "(Ljava/lang/String;)V", Write)
				.Method ("writeInt", "(I)V", Write)
				.Method ("setDataPosition", "(I)V", (self, a) => { self.Set ("dataPosition", a [0]); return null; })
				.Method ("readString", "()Ljava/lang/String;", (self, a) => Read (self, null))
				.Method ("readInt", "()I", (self, a) => Read (self, 0));

			// The GCM library's Task and Task$Builder are abstract, and tasks are built through
			// subclasses such as OneoffTask. Here both classes are concrete, and build makes a
			// plain Task.
			JavaClass task = Define ("com/google/android/gms/gcm/Task", obj)
				.Method ("<init>", "(" + BuilderSig + ")V", (self, a) => {
					foreach (string[] f in task_fields)
						self.Set (f [0], ((JavaObject) a [0]).Get (f [2]));
					return null;
				})
				.Method ("getServiceName", "()Ljava/lang/String;", Getter ("serviceName"))
				.Method ("getTag", "()Ljava/lang/String;", Getter ("tag"))
				.Method ("isUpdateCurrent", "()Z", Getter ("updateCurrent"))
				.Method ("isPersisted", "()Z", Getter ("persisted"))
				.Method ("getRequiredNetwork", "()I", Getter ("requiredNetwork"))
				.Method ("getRequiresCharging", "()Z", Getter ("requiresCharging"))
				.Method ("describeContents", "()I", (self, a) => 0)
				.Method ("toBundle", "(Landroid/os/Bundle;)V", (self, a) => {
					foreach (string[] f in task_fields) {
						string put = f [1] == "I" ? "putInt" : f [1] == "Z" ? "putBoolean" : "putString";
						CallVirtual ((JavaObject) a [0], put, "(Ljava/lang/String;" + f [1] + ")V", NewString (f [0]), self.Get (f [0]));
					}
					return null;
				})
				.Method ("writeToParcel", "(Landroid/os/Parcel;I)V", (self, a) => {
					foreach (string[] f in task_fields) {
						object value = self.Get (f [0]);
						if (f [1] == "Ljava/lang/String;")
							CallVirtual ((JavaObject) a [0], "writeString", "(Ljava/lang/String;)V", value);
						else
							CallVirtual ((JavaObject) a [0], "writeInt", "(I)V", value is bool b ? (b ? 1 : 0) : value);
					}
					return null;
				});
			foreach (string[] f in task_fields)
				task.Field (f [0], f [1]);

			Define ("com/google/android/gms/gcm/Task$Builder", obj)
				.Field ("gcmTaskService", "Ljava/lang/String;")
				.Field ("isPersisted", "Z")
				.Field ("requiredNetworkState", "I")
				.Field ("requiresCharging", "Z")
				.Field ("tag", "Ljava/lang/String;")
				.Field ("updateCurrent", "Z")
				.Method ("<init>", "()V", (self, a) => null)
				.Method ("setPersisted", "(Z)" + BuilderSig, Setter ("isPersisted"))
				.Method ("setRequiredNetwork", "(I)" + BuilderSig, Setter ("requiredNetworkState"))
				.Method ("setRequiresCharging", "(Z)" + BuilderSig, Setter ("requiresCharging"))
				.Method ("setTag", "(Ljava/lang/String;)" + BuilderSig, Setter ("tag"))
				.Method ("setUpdateCurrent", "(Z)" + BuilderSig, Setter ("updateCurrent"))
				.Method ("setService", "(Ljava/lang/Class;)" + BuilderSig, (self, a) => {
					self.Set ("gcmTaskService", NewString (((JavaClass) ((JavaObject) a [0]).Native).Name.Replace ('/', '.')));
					return self;
				})
				.Method ("checkConditions", "()V", (self, a) => {
					if (self.Get ("gcmTaskService") == null)
						throw new Java.Lang.IllegalArgumentException ("A task needs a service: call setService.");
					if (self.Get ("tag") == null)
						throw new Java.Lang.IllegalArgumentException ("A task needs a tag: call setTag.");
					return null;
				})
				.Method ("build", "()Lcom/google/android/gms/gcm/Task;", (self, a) => {
					CallVirtual (self, "checkConditions", "()V");
					return New (task, "(" + BuilderSig + ")V", self);
				});

			Define ("com/google/android/gms/gcm/TaskParams", obj)
				.Field ("tag", "Ljava/lang/String;")
				.Method ("<init>", "(Ljava/lang/String;)V", (self, a) => { self.Set ("tag", a [0]); return null; })
				.Method ("getTag", "()Ljava/lang/String;", Getter ("tag"));
		}

		static object Put (JavaObject bundle, object[] a) {
			((Dictionary<string, object>) bundle.Native) [GetString (a [0])] = a [1];
			return null;
		}

		/// <summary>
		/// When a key holds a value of another type, Android's getters log a warning and return the
		/// default. This one returns the stored value as it is, so reading a putInt key with
		/// getBoolean fails when the caller casts the result to bool.
		/// </summary>
		static object Entry (JavaObject bundle, object key, object missing) {
			return ((Dictionary<string, object>) bundle.Native).TryGetValue (GetString (key), out object value) ? value : missing;
		}

		static object Write (JavaObject parcel, object[] a) {
			((List<object>) parcel.Native).Add (a [0]);
			return null;
		}

		static object Read (JavaObject parcel, object end) {
			List<object> data = (List<object>) parcel.Native;
			int position = (int) parcel.Get ("dataPosition");
			parcel.Set ("dataPosition", position + 1);
			return position < data.Count ? data [position] : end;
		}
	}
}
