/*
 * Declares an event name on a class, together with its parameter names and types, and builds an
 * EventDescription from them for a given sender type. The attribute can be repeated on a class and
 * is inherited.
 */
using System;
using Framework.Core;
using Framework.OhBiWin.Events;

namespace Framework.OhBiWin {
	[AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
	public sealed class OBWBehaviorEventAttribute : Attribute {
		#region Public Fields

		public string EventName;
		public string[] ParamNameList;
		public Type[] ParamTypeList;

		#endregion

		#region Public Methods

		/// <summary>
		/// The sender comes first, then the listed pairs: names {"x"} with types {typeof(int)} give
		/// (sender, senderType), (x, int). With both lists null, the description has no parameters,
		/// not even sender. A single null list or a length mismatch logs an error and returns null.
		/// </summary>
		public EventDescription GetDescription(Type senderType) {
			if (ParamNameList == null && ParamTypeList == null)
				return new EventDescription(EventName, new EventMethodParameter[0]);
			if (ParamNameList == null || ParamTypeList == null || ParamNameList.Length != ParamTypeList.Length) {
				Log.Error("Invalid parameter symetry between types and names");
				return null;
			}

			var descriptions = new EventMethodParameter[ParamNameList.Length + 1];
			descriptions[0] = new EventMethodParameter("sender", senderType);

			for (int i = 0; i < ParamNameList.Length; i++)
				descriptions[i + 1] = new EventMethodParameter(ParamNameList[i], ParamTypeList[i]);

			return new EventDescription(EventName, descriptions);
		}

		#endregion
	}
}
