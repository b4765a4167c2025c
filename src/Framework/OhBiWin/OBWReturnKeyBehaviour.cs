/*
 * Lists return key behaviours: the default, inserting a new line, or submitting.
 */
namespace Framework.OhBiWin
{
	public enum OBWReturnKeyBehaviour
	{
		Default,
		NewLine,
		Submit
	}
}
