using System;

namespace Framework.OhBiWin.Events {
	/// <summary>
	/// An event's name and the parameters its handlers take.
	/// </summary>
	public sealed class EventDescription {
		public string Name { get; private set; }
		public EventMethodParameter[] Parameters { get; private set; }

		public EventDescription(string name, EventMethodParameter[] parameters) {
			Name = name;
			Parameters = parameters;
		}
	}

	/// <summary>
	/// One named, typed parameter of an event.
	/// </summary>
	public sealed class EventMethodParameter {
		public string Name { get; private set; }
		public Type Type { get; private set; }

		public EventMethodParameter(string name, Type type) {
			Name = name;
			Type = type;
		}
	}
}
