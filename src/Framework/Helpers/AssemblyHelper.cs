using System;
using System.Reflection;

namespace Framework.Helpers {
	public static class AssemblyHelper {
		/// <summary>
		/// Looks through the loaded assemblies for a type by its full name without assembly, then by
		/// its bare name. Returns null when none has it.
		/// </summary>
		public static Type GetTypeFromPartialName(string typeName) {
			var assemblies = AppDomain.CurrentDomain.GetAssemblies();

			for (int i = 0; i < assemblies.Length; i++) {
				var type = assemblies[i].GetType(typeName);
				if (type != null)
					return type;
			}

			for (int i = 0; i < assemblies.Length; i++) {
				Type[] types;
				try {
					types = assemblies[i].GetTypes();
				} catch (ReflectionTypeLoadException) {
					continue;
				}

				for (int j = 0; j < types.Length; j++) {
					if (types[j].Name == typeName)
						return types[j];
				}
			}

			return null;
		}
	}
}
