/*
 * Stand-in for the Mono.Android runtime's JNI layer (Android.Runtime): RegisterAttribute,
 * JniHandleOwnership, JValue, JNINativeWrapper and JNIEnv, working on the stand-in's Java VM
 * (JavaVM.cs) instead of a device's. Only the members that the binding and its callers use.
 */
using System;

namespace Android.Runtime {
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class RegisterAttribute : Attribute {
		public RegisterAttribute (string name) {
			Name = name;
		}

		public RegisterAttribute (string name, string signature, string connector) {
			Name = name;
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; }
		public string Signature { get; }
		public string Connector { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	public enum JniHandleOwnership {
		DoNotTransfer = 0,
		TransferLocalRef = 1,
	}

	/// <summary>One JNI argument; the called method's signature says how its bits are read.</summary>
	public struct JValue {
		/// <summary>
		/// Mono.Android's JValue also takes the other JNI primitive types, such as long and double.
		/// This one has only bool, int, handle and object constructors, and each stores its value
		/// in one long.
		/// </summary>
		internal readonly long Value;

		public JValue (bool value) { Value = value ? 1 : 0; }
		public JValue (int value) { Value = value; }
		public JValue (IntPtr value) { Value = (long) value; }
		public JValue (Java.Lang.Object value) { Value = value == null ? 0 : (long) value.Handle; }
	}

	public static class JNINativeWrapper {
		/// <summary>The stand-in's VM calls the delegate as it is; exceptions pass through unchanged.</summary>
		public static Delegate CreateDelegate (Delegate dlg) {
			// Mono.Android returns a wrapper that catches a managed exception and raises it in
			// Java. Here a Throwable thrown by a callback reaches the Java method's managed caller
			// directly.
			return dlg;
		}
	}

	public static class JNIEnv {
		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle) {
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = JavaVM.NewGlobalRef (JavaVM.FindClass (classname).ClassObject);
			return cachedJniClassHandle;
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) {
			return JavaVM.ClassOf (kls).FindMethod (name, signature).Id;
		}

		public static IntPtr GetFieldID (IntPtr kls, string name, string signature) {
			JavaMember field = JavaVM.ClassOf (kls).FindField (name);
			if (field.Signature != signature)
				throw new Java.Lang.Throwable ("java.lang.NoSuchFieldError: " + name + " is not " + signature);
			return field.Id;
		}

		/// <summary>Allocates an object of type's Java class; FinishCreateInstance runs its constructor.</summary>
		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, params JValue[] constructorParameters) {
			return JavaVM.NewLocalRef (new JavaObject (JavaVM.ClassFor (type)));
		}

		public static IntPtr StartCreateInstance (IntPtr jniClass, IntPtr constructorId, params JValue[] constructorParameters) {
			return JavaVM.NewLocalRef (new JavaObject (JavaVM.ClassOf (jniClass)));
		}

		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters) {
			JavaObject o = JavaVM.Resolve (instance);
			Run (o.Class.FindMethod ("<init>", jniCtorSignature), o, constructorParameters);
		}

		public static void FinishCreateInstance (IntPtr instance, IntPtr jniClass, IntPtr constructorId, params JValue[] constructorParameters) {
			Run (JavaVM.Member (constructorId), JavaVM.Resolve (instance), constructorParameters);
		}

		/// <summary>Runs the method's body with the JValues read as its signature says.</summary>
		static object Run (JavaMember method, JavaObject self, JValue[] parms) {
			if (self == null)
				throw new InvalidOperationException ("JNI: method " + method.Name + " called on a null reference");
			string sig = method.Signature;
			object[] args = new object [parms.Length];
			int p = 1;
			for (int i = 0; i < args.Length; i++) {
				char kind = sig [p];
				while (sig [p] == '[')
					p++;
				if (sig [p] == 'L')
					p = sig.IndexOf (';', p);
				p++;
				long v = parms [i].Value;
				args [i] = kind == 'Z' ? v != 0 : kind == 'I' ? (int) v : (object) JavaVM.Resolve ((IntPtr) v);
			}
			return method.Body (self, args);
		}

		static object Virtual (IntPtr jobject, IntPtr jmethod, JValue[] parms) {
			JavaObject o = JavaVM.Resolve (jobject);
			JavaMember m = JavaVM.Member (jmethod);
			return Run (o?.Class.FindMethod (m.Name, m.Signature) ?? m, o, parms);
		}

		static object Nonvirtual (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue[] parms) {
			JavaMember m = JavaVM.Member (jmethod);
			return Run (JavaVM.ClassOf (jclass).FindMethod (m.Name, m.Signature), JavaVM.Resolve (jobject), parms);
		}

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) {
			Virtual (jobject, jmethod, parms);
		}

		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) {
			return (bool) Virtual (jobject, jmethod, parms);
		}

		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) {
			return (int) Virtual (jobject, jmethod, parms);
		}

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) {
			return JavaVM.NewLocalRef ((JavaObject) Virtual (jobject, jmethod, parms));
		}

		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) {
			Nonvirtual (jobject, jclass, jmethod, parms);
		}

		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) {
			return (bool) Nonvirtual (jobject, jclass, jmethod, parms);
		}

		public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) {
			return (int) Nonvirtual (jobject, jclass, jmethod, parms);
		}

		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) {
			return JavaVM.NewLocalRef ((JavaObject) Nonvirtual (jobject, jclass, jmethod, parms));
		}

		public static string GetString (IntPtr value, JniHandleOwnership transfer) {
			string text = JavaVM.GetString (JavaVM.Resolve (value));
			if (transfer == JniHandleOwnership.TransferLocalRef)
				DeleteLocalRef (value);
			return text;
		}

		public static IntPtr NewString (string text) {
			return JavaVM.NewLocalRef (JavaVM.NewString (text));
		}

		public static void DeleteLocalRef (IntPtr jobject) {
			if (jobject != IntPtr.Zero)
				JavaVM.DeleteLocalRef (jobject);
		}

		public static IntPtr GetObjectField (IntPtr jobject, IntPtr jfieldID) {
			return JavaVM.NewLocalRef ((JavaObject) JavaVM.Resolve (jobject).Get (JavaVM.Member (jfieldID)));
		}

		public static bool GetBooleanField (IntPtr jobject, IntPtr jfieldID) {
			return (bool) JavaVM.Resolve (jobject).Get (JavaVM.Member (jfieldID));
		}

		public static int GetIntField (IntPtr jobject, IntPtr jfieldID) {
			return (int) JavaVM.Resolve (jobject).Get (JavaVM.Member (jfieldID));
		}

		public static void SetField (IntPtr jobject, IntPtr jfieldID, IntPtr val) {
			JavaVM.Resolve (jobject).Set (JavaVM.Member (jfieldID), JavaVM.Resolve (val));
		}

		public static void SetField (IntPtr jobject, IntPtr jfieldID, bool val) {
			JavaVM.Resolve (jobject).Set (JavaVM.Member (jfieldID), val);
		}

		public static void SetField (IntPtr jobject, IntPtr jfieldID, int val) {
			JavaVM.Resolve (jobject).Set (JavaVM.Member (jfieldID), val);
		}

		/// <summary>A new local reference to value's Java object, for handing it back to Java.</summary>
		public static IntPtr ToLocalJniHandle (Java.Lang.Object value) {
			return value == null ? IntPtr.Zero : JavaVM.NewLocalRef (JavaVM.Resolve (value.Handle));
		}
	}
}
