/*
 * Carries the id of an achievement raised through AchievementsManager.Unlocked, with its unlocked
 * and reported state.
 */
using System;

namespace Framework.SocialManagement {
	public sealed class AchievementEventArgs : EventArgs {
		public string Id { get; private set; }
		public bool Unlocked { get; private set; }
		public bool Reported { get; private set; }

		internal AchievementEventArgs(string id, bool unlocked, bool reported) {
			Id = id;
			Unlocked = unlocked;
			Reported = reported;
		}
	}
}
