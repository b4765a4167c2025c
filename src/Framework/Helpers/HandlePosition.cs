/*
 * Declares a parameterless, void-returning callback type for position handling.
 */
namespace Framework.Helpers
{
	public delegate void HandlePosition();
}
