/*
 * Lists scroll movement constraints: one axis, both axes freely, or custom.
 */
namespace Framework.OhBiWin
{
	public enum OBWScrollMovement
	{
		Horizontal,
		Vertical,
		Unrestricted,
		Custom
	}
}
