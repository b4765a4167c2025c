/*
 * Classifies an anchor point by the edges it touches. A corner counts for both of its edges, so
 * TopLeft is both left and top, while Top is neither left nor right.
 */
namespace Framework.OhBiWin {
	public static class OBWAnchorPointExtensions {
		/// <summary>
		/// Each of these tests accepts exactly three values, and any other value gives false.
		/// </summary>
		public static bool IsAnchoredLeft(this OBWAnchorPoint anchor) {
			return anchor == OBWAnchorPoint.TopLeft || anchor == OBWAnchorPoint.BottomLeft
			       || anchor == OBWAnchorPoint.Left;
		}

		public static bool IsAnchoredRight(this OBWAnchorPoint anchor) {
			return anchor == OBWAnchorPoint.TopRight || anchor == OBWAnchorPoint.BottomRight
			       || anchor == OBWAnchorPoint.Right;
		}

		public static bool IsAnchoredTop(this OBWAnchorPoint anchor) {
			return anchor == OBWAnchorPoint.TopLeft || anchor == OBWAnchorPoint.Top
			       || anchor == OBWAnchorPoint.TopRight;
		}

		public static bool IsAnchoredBottom(this OBWAnchorPoint anchor) {
			return anchor == OBWAnchorPoint.BottomLeft || anchor == OBWAnchorPoint.Bottom
			       || anchor == OBWAnchorPoint.BottomRight;
		}
	}
}
