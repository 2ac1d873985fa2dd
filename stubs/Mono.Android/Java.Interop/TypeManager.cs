/*
 * Stand-in for Mono.Android's TypeManager: the type registrations that map Java class names to
 * managed types. As the runtime does on a device, it calls each loaded assembly's
 * Java.Interop.__TypeRegistrations.RegisterPackages once, before a lookup.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Java.Interop {
	public static class TypeManager {
		static readonly List<KeyValuePair<string, Converter<string, Type>>> package_lookups = new List<KeyValuePair<string, Converter<string, Type>>> ();
		static readonly HashSet<Assembly> registered = new HashSet<Assembly> ();

		public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups) {
			for (int i = 0; i < packages.Length; i++)
				package_lookups.Add (new KeyValuePair<string, Converter<string, Type>> (packages [i], lookups [i]));
		}

		/// <summary>The managed name after the colon of the "java:managed" entry for javaType, else null.</summary>
		public static string LookupTypeMapping (string[] mappings, string javaType) {
			foreach (string entry in mappings) {
				int colon = entry.IndexOf (':');
				if (colon == javaType.Length && entry.StartsWith (javaType, StringComparison.Ordinal))
					return entry.Substring (colon + 1);
			}
			return null;
		}

		/// <summary>The managed type that a registered package's lookup gives for a Java class name, else null.</summary>
		public static Type GetJavaToManagedType (string javaClass) {
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies ())
				if (registered.Add (assembly))
					assembly.GetType ("Java.Interop.__TypeRegistrations")?.GetMethod ("RegisterPackages", BindingFlags.Public | BindingFlags.Static)?.Invoke (null, null);
			int slash = javaClass.LastIndexOf ('/');
			string package = slash < 0 ? "" : javaClass.Substring (0, slash);
			foreach (KeyValuePair<string, Converter<string, Type>> lookup in package_lookups) {
				Type type = lookup.Key == package ? lookup.Value (javaClass) : null;
				if (type != null)
					return type;
			}
			return null;
		}
	}
}
