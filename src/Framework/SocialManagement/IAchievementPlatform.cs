/*
 * Defines an achievement platform that is switched on through Enable.
 */
namespace Framework.SocialManagement
{
	public interface IAchievementPlatform
	{
		void Enable();
	}
}
