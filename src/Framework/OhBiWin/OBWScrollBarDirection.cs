/*
 * Lists the four directions along which a scroll bar can run.
 */
namespace Framework.OhBiWin
{
	public enum OBWScrollBarDirection
	{
		LeftToRight,
		BottomToTop,
		TopToBottom,
		RightToLeft
	}
}
