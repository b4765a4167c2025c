/*
 * Tests whether an anchor bitfield has every flag of the tested value set.
 */
namespace Framework.OhBiWin {
	public static class AnchorBitfieldExtensions {
		public static bool IsAnchored(this AnchorBitfield anchor, AnchorBitfield test) {
			return (anchor & test) == test;
		}
	}
}
