/*
 * Defines a system contract: an update hook plus quit and pause notifications.
 */
namespace Framework.Core
{
	public interface ISystem
	{
		void Update();
		void OnQuit();
		void OnPause(bool status);
	}
}
