/*
 * Declares the kinds of collection change and the handler signature that receives them.
 */
namespace Framework.Collections
{
	public enum NotifyCollectionChangedAction {
		Add,
		Remove,
		Replace,
		Move,
		Reset
	}
	public delegate void NotifyCollectionChangedEventHandler(object sender, NotifyCollectionChangedEventArgs e);
}
