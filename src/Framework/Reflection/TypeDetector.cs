/*
 * Finds the types assignable to a given type across the assemblies supplied by an
 * AssemblyDetector. It also holds a process-wide Current detector, which falls back to a shared
 * Default detector.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Framework.Core;

namespace Framework.Reflection {
	public sealed class TypeDetector {
		static readonly TypeDetector InternalDefaultDetector = new TypeDetector(new AssemblyDetector());
		static TypeDetector _internalCurrentDetector = InternalDefaultDetector;

		readonly AssemblyDetector _assemblyDetector;

		public TypeDetector(AssemblyDetector assemblyDetector) {
			_assemblyDetector = assemblyDetector;
		}

		/// <summary>
		/// Lists T itself and every type assignable to it, assembly by assembly. With
		/// excludeNonConcrete set, abstract classes, interfaces and generic types (open or closed)
		/// are dropped.
		/// </summary>
		public List<Type> GetTypeByParent<T>(bool excludeNonConcrete) {
			var assemblies = _assemblyDetector.Assemblies;
			var type = typeof(T);
			var returnTypes = new List<Type>();

			for (int i = 0; i < assemblies.Count; i++) {
				Type[] types;
				try {
					types = assemblies[i].GetTypes();
				} catch (ReflectionTypeLoadException e) {
					Log.Warning(string.Concat(assemblies[i].FullName, "::", e.Message));
					continue;
				}

				for (int j = 0; j < types.Length; j++) {
					var current = types[j];
					if (!type.IsAssignableFrom(current))
						continue;
					if (excludeNonConcrete && (current.IsAbstract || current.IsInterface || current.IsGenericType))
						continue;
					returnTypes.Add(current);
				}
			}

			return returnTypes;
		}

		public static TypeDetector Default {
			get { return InternalDefaultDetector; }
		}

		public static TypeDetector Current {
			get { return _internalCurrentDetector; }
			set {
				// Assigning null restores Default, so Current is never null.
				_internalCurrentDetector = value ?? InternalDefaultDetector;
			}
		}
	}
}
