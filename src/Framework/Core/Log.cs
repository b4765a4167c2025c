using System;

namespace Framework.Core {
	/// <summary>
	/// Writes each message as one line to standard error, with its level and, where given, its
	/// category.
	/// </summary>
	public static class Log {
		public static void Error(string message) {
			Write("ERROR", message);
		}

		public static void Warning(string message) {
			Write("WARNING", message);
		}

		public static void Trace(string message) {
			Write("TRACE", message);
		}

		public static void Trace(string message, string category) {
			Write(string.Concat("TRACE ", category), message);
		}

		static void Write(string level, string message) {
			Console.Error.WriteLine(string.Format("[{0}] {1}", level, message));
		}
	}
}
