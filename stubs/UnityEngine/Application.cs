// Stand-in for the engine's Application: only the platform the game runs on, settable here.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		LinuxPlayer,
		IPhonePlayer,
		Android
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
	}
}
