/*
 * Stand-in for the Android device's Java VM. It holds Java classes (name, superclass, fields and
 * methods keyed by name and signature), Java objects, and the JNI references (handles) and member
 * IDs that name them. A handle is a local reference until DeleteLocalRef frees it, or a global one
 * held by a managed peer; using a freed or unknown handle throws. A Java method's body is C# code:
 * the device's own classes are in DeviceClasses.cs, and a managed subclass gets a class of its own
 * whose overridden methods call the delegates of their [Register] connectors.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Android.Runtime {
	delegate object JavaBody (JavaObject self, object[] args);

	/// <summary>A field (Body is null) or a method of a Java class.</summary>
	class JavaMember {
		public readonly string Name;
		public readonly string Signature;
		public readonly JavaBody Body;
		public readonly IntPtr Id;

		public JavaMember (string name, string signature, JavaBody body) {
			Name = name;
			Signature = signature;
			Body = body;
			Id = JavaVM.NewId (this);
		}
	}

	class JavaClass {
		public readonly string Name;
		public readonly JavaClass Super;
		readonly Dictionary<string, JavaMember> fields = new Dictionary<string, JavaMember> ();
		readonly Dictionary<string, JavaMember> methods = new Dictionary<string, JavaMember> ();
		JavaObject class_object;

		public JavaClass (string name, JavaClass super) {
			Name = name;
			Super = super;
		}

		/// <summary>The java/lang/Class object that stands for this class.</summary>
		public JavaObject ClassObject {
			get { return class_object ?? (class_object = new JavaObject (JavaVM.FindClass ("java/lang/Class")) { Native = this }); }
		}

		public JavaClass Field (string name, string signature) {
			fields [name] = new JavaMember (name, signature, null);
			return this;
		}

		public JavaClass Method (string name, string signature, JavaBody body) {
			methods [name + signature] = new JavaMember (name, signature, body);
			return this;
		}

		/// <summary>The method found from this class upwards, as virtual dispatch finds it.</summary>
		public JavaMember FindMethod (string name, string signature) {
			for (JavaClass c = this; c != null; c = c.Super)
				if (c.methods.TryGetValue (name + signature, out JavaMember m))
					return m;
			throw new Java.Lang.Throwable ("java.lang.NoSuchMethodError: " + Name + "." + name + signature);
		}

		public JavaMember FindField (string name) {
			for (JavaClass c = this; c != null; c = c.Super)
				if (c.fields.TryGetValue (name, out JavaMember f))
					return f;
			throw new Java.Lang.Throwable ("java.lang.NoSuchFieldError: " + Name + "." + name);
		}
	}

	class JavaObject {
		public readonly JavaClass Class;
		readonly Dictionary<JavaMember, object> values = new Dictionary<JavaMember, object> ();
		/// <summary>The VM's own data: a string's text, a Class's JavaClass, a Bundle's map.</summary>
		public object Native;
		/// <summary>The managed object attached to this one by Java.Lang.Object.SetHandle.</summary>
		public Java.Lang.Object Peer;

		public JavaObject (JavaClass klass) {
			Class = klass;
		}

		public object Get (JavaMember field) {
			if (values.TryGetValue (field, out object value))
				return value;
			switch (field.Signature) {
			case "Z": return false;
			case "I": return 0;
			default: return null;
			}
		}

		public void Set (JavaMember field, object value) {
			values [field] = value;
		}

		public object Get (string field) {
			return Get (Class.FindField (field));
		}

		public void Set (string field, object value) {
			Set (Class.FindField (field), value);
		}
	}

	static partial class JavaVM {
		static readonly Dictionary<string, JavaClass> classes = new Dictionary<string, JavaClass> ();
		static readonly Dictionary<Type, JavaClass> managed_classes = new Dictionary<Type, JavaClass> ();
		static readonly Dictionary<IntPtr, JavaObject> locals = new Dictionary<IntPtr, JavaObject> ();
		static readonly Dictionary<IntPtr, JavaObject> globals = new Dictionary<IntPtr, JavaObject> ();
		static readonly Dictionary<IntPtr, JavaMember> members = new Dictionary<IntPtr, JavaMember> ();
		/// <summary>The local references made during each native call that is running.</summary>
		static readonly Stack<List<IntPtr>> frames = new Stack<List<IntPtr>> ();
		static long next_handle = 0x1000;

		static JavaVM () {
			LoadDeviceClasses ();
		}

		static JavaClass Define (string name, JavaClass super) {
			return classes [name] = new JavaClass (name, super);
		}

		public static JavaClass FindClass (string name) {
			if (classes.TryGetValue (name, out JavaClass c))
				return c;
			throw new Java.Lang.Throwable ("java.lang.NoClassDefFoundError: " + name);
		}

		public static IntPtr NewId (JavaMember member) {
			IntPtr id = (IntPtr) next_handle++;
			members [id] = member;
			return id;
		}

		public static JavaMember Member (IntPtr id) {
			if (members.TryGetValue (id, out JavaMember m))
				return m;
			throw new InvalidOperationException ($"JNI: 0x{id:x} is not a method or field ID");
		}

		public static IntPtr NewLocalRef (JavaObject value) {
			if (value == null)
				return IntPtr.Zero;
			IntPtr handle = (IntPtr) next_handle++;
			locals [handle] = value;
			if (frames.Count > 0)
				frames.Peek ().Add (handle);
			return handle;
		}

		public static IntPtr NewGlobalRef (JavaObject value) {
			IntPtr handle = (IntPtr) next_handle++;
			globals [handle] = value;
			return handle;
		}

		public static void DeleteLocalRef (IntPtr handle) {
			if (!locals.Remove (handle))
				throw new InvalidOperationException ($"JNI: 0x{handle:x} is not a live local reference");
		}

		public static JavaObject Resolve (IntPtr handle) {
			if (handle == IntPtr.Zero)
				return null;
			if (locals.TryGetValue (handle, out JavaObject o) || globals.TryGetValue (handle, out o))
				return o;
			throw new InvalidOperationException ($"JNI: 0x{handle:x} is a deleted or unknown reference");
		}

		public static JavaClass ClassOf (IntPtr klass) {
			if (Resolve (klass)?.Native is JavaClass c)
				return c;
			throw new InvalidOperationException ($"JNI: 0x{klass:x} is not a class reference");
		}

		public static JavaObject NewString (string text) {
			return text == null ? null : new JavaObject (FindClass ("java/lang/String")) { Native = text };
		}

		public static string GetString (object javaString) {
			return (string) ((JavaObject) javaString)?.Native;
		}

		public static object CallVirtual (JavaObject self, string name, string signature, params object[] args) {
			return self.Class.FindMethod (name, signature).Body (self, args);
		}

		public static JavaObject New (JavaClass klass, string signature, params object[] args) {
			JavaObject o = new JavaObject (klass);
			klass.FindMethod ("<init>", signature).Body (o, args);
			return o;
		}

		static RegisterAttribute RegisterOf (Type type) {
			return (RegisterAttribute) Attribute.GetCustomAttribute (type, typeof (RegisterAttribute), false);
		}

		/// <summary>
		/// The Java class of a managed type: its [Register]ed one, or, made on first use, a class
		/// of its own under the nearest [Register]ed base whose methods call the connectors of the
		/// [Register]ed members that the type overrides.
		/// </summary>
		public static JavaClass ClassFor (Type type) {
			RegisterAttribute register = RegisterOf (type);
			if (register != null)
				return FindClass (register.Name);
			if (managed_classes.TryGetValue (type, out JavaClass c))
				return c;
			Type bound = type.BaseType;
			while (RegisterOf (bound) == null)
				bound = bound.BaseType;
			c = Define (type.FullName.Replace ('.', '/').Replace ('+', '$'), ClassFor (bound));
			foreach (MethodInfo m in type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
				MethodInfo declared = m.GetBaseDefinition ();
				RegisterAttribute r = declared.GetCustomAttribute<RegisterAttribute> ();
				if (declared == m || r == null || string.IsNullOrEmpty (r.Connector) || !m.DeclaringType.IsSubclassOf (bound))
					continue;
				MethodInfo connector = declared.DeclaringType.GetMethod (r.Connector, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
				c.Method (r.Name, r.Signature, Native ((Delegate) connector.Invoke (null, null)));
			}
			return managed_classes [type] = c;
		}

		/// <summary>
		/// A Java method implemented by native (managed) code: the arguments go in as JNI values,
		/// local references made during the call are freed when it returns, and a returned
		/// reference is read before that.
		/// </summary>
		static JavaBody Native (Delegate callback) {
			return (self, args) => {
				List<IntPtr> frame = new List<IntPtr> ();
				frames.Push (frame);
				try {
					object[] jni = new object [args.Length + 2];
					jni [0] = IntPtr.Zero;
					jni [1] = NewLocalRef (self);
					for (int i = 0; i < args.Length; i++)
						jni [i + 2] = args [i] == null || args [i] is JavaObject ? NewLocalRef ((JavaObject) args [i]) : args [i];
					object result = callback.Method.Invoke (callback.Target, BindingFlags.DoNotWrapExceptions, null, jni, null);
					return result is IntPtr handle ? Resolve (handle) : result;
				} finally {
					frames.Pop ();
					foreach (IntPtr handle in frame)
						locals.Remove (handle);
				}
			};
		}
	}
}
