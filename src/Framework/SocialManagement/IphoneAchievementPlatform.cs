/*
 * On iOS, turns on Game Center's own completion banner when the given social platform is a
 * GameCenterPlatform. Otherwise, Enable does nothing.
 */
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

namespace Framework.SocialManagement {
	internal sealed class IphoneAchievementPlatform : IAchievementPlatform {
		GameCenterPlatform _platform;
		internal IphoneAchievementPlatform(ISocialPlatform platform) {
			_platform = platform as GameCenterPlatform;
		}

		public void Enable() {
			if (_platform == null)
				return;
			GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);
		}
	}
}
