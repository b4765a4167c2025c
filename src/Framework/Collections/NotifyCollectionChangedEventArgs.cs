using System;

namespace Framework.Collections
{
	/// <summary>
	/// Tells listeners which kind of change the collection went through.
	/// </summary>
	public class NotifyCollectionChangedEventArgs : EventArgs
	{
		public NotifyCollectionChangedAction Action { get; private set; }

		public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action)
		{
			Action = action;
		}
	}
}
