/*
 * Names the four swipe directions, going clockwise from the top.
 */
namespace Framework.OhBiWin
{
	public enum SwipeDirection {
		Top,
		Right,
		Bottom,
		Left
	};
}
