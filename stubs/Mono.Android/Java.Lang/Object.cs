/*
 * Stand-in for Mono.Android's Java.Lang types: Object, the managed peer of a Java object in the
 * stand-in's VM; Class; and the managed exceptions that Java exceptions reach callers as.
 */
using System;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang {
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object {
		static IntPtr java_class_handle;

		public Object (IntPtr handle, JniHandleOwnership transfer) {
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		/// <summary>A global reference to the Java object that this peer stands for.</summary>
		public IntPtr Handle { get; private set; }

		protected virtual IntPtr ThresholdClass {
			get { return JNIEnv.FindClass ("java/lang/Object", ref java_class_handle); }
		}

		protected virtual Type ThresholdType {
			get { return typeof (Java.Lang.Object); }
		}

		/// <summary>Attaches this peer to handle's Java object, releasing handle as transfer says.</summary>
		protected void SetHandle (IntPtr handle, JniHandleOwnership transfer) {
			JavaObject o = JavaVM.Resolve (handle);
			Handle = JavaVM.NewGlobalRef (o);
			o.Peer = this;
			if (transfer == JniHandleOwnership.TransferLocalRef)
				JNIEnv.DeleteLocalRef (handle);
		}

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class {
			return GetObject<T> (handle, transfer);
		}

		/// <summary>
		/// The peer of handle's Java object, or a new one: of the first managed type that the type
		/// registrations give for its class or a superclass and that fits T, else of T; an
		/// abstract type is made through the Invoker type beside it.
		/// </summary>
		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class {
			JavaObject o = JavaVM.Resolve (handle);
			if (o == null)
				return null;
			if (o.Peer != null) {
				if (transfer == JniHandleOwnership.TransferLocalRef)
					JNIEnv.DeleteLocalRef (handle);
				return (T) (object) o.Peer;
			}
			Type type = typeof (T);
			for (JavaClass c = o.Class; c != null; c = c.Super) {
				Type mapped = Java.Interop.TypeManager.GetJavaToManagedType (c.Name);
				if (mapped != null && typeof (T).IsAssignableFrom (mapped)) {
					type = mapped;
					break;
				}
			}
			if (type.IsAbstract)
				type = type.Assembly.GetType (type.FullName + "Invoker", true);
			return (T) Activator.CreateInstance (type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object [] { handle, transfer }, null);
		}
	}

	[Register ("java/lang/Class", DoNotGenerateAcw = true)]
	public sealed class Class : Java.Lang.Object {
		public Class (IntPtr handle, JniHandleOwnership transfer)
			: base (handle, transfer) {}

		/// <summary>The Java class of type: its [Register]ed one, or the one made for a managed subclass.</summary>
		public static Class FromType (Type type) {
			return GetObject<Class> (JavaVM.NewLocalRef (JavaVM.ClassFor (type).ClassObject), JniHandleOwnership.TransferLocalRef);
		}
	}

	public class Throwable : System.Exception {
		public Throwable (string message)
			: base (message) {}
	}

	public class IllegalArgumentException : Throwable {
		public IllegalArgumentException (string message)
			: base (message) {}
	}
}
