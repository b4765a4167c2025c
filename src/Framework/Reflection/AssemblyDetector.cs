using System;
using System.Collections.Generic;
using System.Reflection;

namespace Framework.Reflection {
	/// <summary>
	/// Gives the assemblies loaded at the time Assemblies is read.
	/// </summary>
	public sealed class AssemblyDetector {
		public IList<Assembly> Assemblies {
			get { return AppDomain.CurrentDomain.GetAssemblies(); }
		}
	}
}
