// Stand-in for the engine's Game Center platform: a plain in-memory achievements service.
// It declares the ids it is made with and records the progress reported for them.
using System;
using System.Collections.Generic;

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform : ISocialPlatform
	{
		readonly string[] _declaredIds;
		readonly Dictionary<string, double> _recorded = new Dictionary<string, double>();

		public static bool DefaultAchievementCompletionBanner { get; private set; }

		public GameCenterPlatform(params string[] declaredIds) {
			_declaredIds = declaredIds;
		}

		public static void ShowDefaultAchievementCompletionBanner(bool value) {
			DefaultAchievementCompletionBanner = value;
		}

		public IAchievement CreateAchievement() {
			return new GameCenterAchievement(this);
		}

		public void LoadAchievements(Action<IAchievement[]> callback) {
			var achievements = new List<IAchievement>();
			foreach (var recorded in _recorded)
				achievements.Add(new GameCenterAchievement(this) { id = recorded.Key, percentCompleted = recorded.Value });
			callback(achievements.ToArray());
		}

		public void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback) {
			callback(Array.ConvertAll(_declaredIds, id => (IAchievementDescription)new GameCenterAchievementDescription(id)));
		}

		bool Record(string id, double percentCompleted) {
			if (Array.IndexOf(_declaredIds, id) < 0)
				return false;
			_recorded[id] = percentCompleted;
			return true;
		}

		sealed class GameCenterAchievement : IAchievement {
			readonly GameCenterPlatform _platform;

			public GameCenterAchievement(GameCenterPlatform platform) {
				_platform = platform;
			}

			public string id { get; set; }
			public double percentCompleted { get; set; }

			/// <summary>
			/// This stub calls back at once, with true only for an id declared to its constructor.
			/// Unity's Game Center instead sends the report to the service and calls back when that
			/// request finishes.
			/// </summary>
			public void ReportProgress(Action<bool> callback) {
				callback(_platform.Record(id, percentCompleted));
			}
		}

		sealed class GameCenterAchievementDescription : IAchievementDescription {
			public GameCenterAchievementDescription(string id) {
				this.id = id;
			}

			public string id { get; private set; }
		}
	}
}
