/*
 * Lists stretch modes for fitting content, including ratio-preserving fill and fit.
 */
namespace Framework.OhBiWin
{
	public enum OBWStretch
	{
		None = 0,
		BasedOnHeight = 1,
		Both = 2,
		FillKeepingRatio = 3,
		FitInternalKeepingRatio = 4,
		Horizontal = 5,
		Vertical = 6
	}
}
