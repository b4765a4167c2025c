// Stand-in for the engine's social platform interfaces: only the members the library calls.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		IAchievement CreateAchievement();
		void LoadAchievements(Action<IAchievement[]> callback);
		void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback);
	}

	public interface IAchievement
	{
		string id { get; set; }
		double percentCompleted { get; set; }
		void ReportProgress(Action<bool> callback);
	}

	public interface IAchievementDescription
	{
		string id { get; }
	}
}
