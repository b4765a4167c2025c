/*
 * Android achievement platform whose Enable has no effect and which ignores the given platform.
 */
using UnityEngine.SocialPlatforms;

namespace Framework.SocialManagement {
	internal sealed class AndroidAchievementPlatform : IAchievementPlatform {
		internal AndroidAchievementPlatform(ISocialPlatform platform) {}

		public void Enable() {
		}
	}
}
