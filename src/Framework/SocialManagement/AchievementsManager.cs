/*
 * Keeps achievement progress in a process-wide instance, persists it through an IAchievementSource
 * and reports it to a Unity social platform. Initialize loads the stored entries, and
 * CompleteAchievement creates or updates an entry and reports it. EnableAchievement attaches the
 * platform, loads the player's progress and the achievement descriptions, and merges them with
 * local entries. It then drops ids the platform does not describe and reports every entry not yet
 * marked reported. Each successful report logs the progress, raises Unlocked when the entry is
 * complete and saves all entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using Framework.Core;

namespace Framework.SocialManagement {
	public sealed class AchievementsManager {
		/// <summary>
		/// Entries by id, whether stored locally or loaded from the platform. This is the set that
		/// gets saved.
		/// </summary>
		readonly Dictionary<string, Achievement> _inProgressAchievements = new Dictionary<string, Achievement>();
		/// <summary>
		/// Platform descriptions by id. This stays empty until descriptions have been fetched.
		/// </summary>
		readonly Dictionary<string, IAchievementDescription> _achievements = new Dictionary<string, IAchievementDescription>();
		bool _enabled = false;
		/// <summary>
		/// True only once a non-empty description list has arrived. Until then ids cannot be
		/// checked, and every entry is reported.
		/// </summary>
		bool _achievementsFetched;

		IAchievementSource _source;

		public static AchievementsManager Instance { get; private set; }
		public ISocialPlatform SocialPlatform { get; private set; }
		public bool Enabled { get { return _enabled; } }

		public event EventHandler<AchievementEventArgs> Unlocked;

		void OnUnlocked(AchievementEventArgs e) {
			var handler = Unlocked;
			if (handler != null)
				handler(this, e);
			Log.Trace(string.Format("Achievement {0} unlocked", e.Id), "achievements");
		}

		static AchievementsManager() {
			Instance = new AchievementsManager();
		}

		/// <summary>
		/// A null source or a null read leaves the current entries as they are. Otherwise the
		/// entries are replaced by the stored ones, and for a repeated id the last one wins.
		/// </summary>
		public void Initialize(IAchievementSource source) {
			_source = source;

			if (_source == null)
				return;

			// Must immediately fetch local stored data
			var fetchedAchievements = _source.ReadAchievements();
			if (fetchedAchievements == null)
				return;

			_inProgressAchievements.Clear();
			foreach (var fetchedAchievement in fetchedAchievements)
				_inProgressAchievements[fetchedAchievement.Id] = fetchedAchievement;

			Log.Trace(string.Format("{0} achievements in-progress/unlocked found", _inProgressAchievements.Count), "achievements");
		}


		public void CompleteAchievement(string id) {
			CompleteAchievement(id, 100);
		}

		/// <summary>
		/// A completed entry is left alone. Otherwise the progress is set without comparing to the
		/// current value, so 40 after 60 lowers the entry to 40.
		/// </summary>
		public void CompleteAchievement(string id, double progress) {
			var achievement = EnsureAchievement(id);
			if (achievement.Completed)
				return;
			achievement.PercentCompleted = progress;
			ReportAchievementProgress(achievement);
		}

		void ReportAchievementProgress(Achievement achievement) {
			// Once descriptions are known, an id they lack is dropped and the remaining entries
			// are saved instead of the entry being reported.
			if (_achievementsFetched && !_achievements.ContainsKey(achievement.Id)) {
				Log.Trace(string.Format("{0} is not a valid achievements", achievement.Id), "achievements");
				RemoveAchievement(achievement.Id);
				SaveAchievements();
			} else {
				// An entry read from the source or made before enabling gets its platform object now.
				if (SocialPlatform != null && achievement.SocialAchievement == null)
					achievement.SocialAchievement = SocialPlatform.CreateAchievement();
				// A failed report changes nothing and keeps Reported false, so the entry is picked
				// up by the next ReportPendingAchievement.
				achievement.ReportProgress(success => {
					if (!success)
						return;
					OnProgressUpdated(achievement);
				});
			}
		}

		Achievement GetAchievement(string id) {
			Achievement achievement;
			_inProgressAchievements.TryGetValue(id, out achievement);
			return achievement;
		}

		Achievement EnsureAchievement(string id) {
			Achievement achievement;
			if (_inProgressAchievements.TryGetValue(id, out achievement))
				return achievement;

			// With a platform, the entry gets its own platform object at once, and the Id setter
			// then writes the id into that object.
			achievement = SocialPlatform != null ? new Achievement(SocialPlatform.CreateAchievement()) { Id = id } : new Achievement { Id = id };
			_inProgressAchievements[id] = achievement;
			return achievement;
		}

		void OnProgressUpdated(Achievement achievement) {
			Log.Trace(string.Format("Achievement {0} progressed to {1}% completion", achievement.Id, achievement.PercentCompleted), "achievements");
			if (achievement.Completed)
				OnUnlocked(new AchievementEventArgs(achievement.Id, true, achievement.Reported));
			if (_source != null)
				SaveAchievements();
		}

		/// <summary>
		/// Only the first call has an effect. Descriptions are requested from inside the progress
		/// callback, so both arrays are in hand before merging and reporting. _enabled is set
		/// immediately, even though those callbacks may arrive later.
		/// </summary>
		public void EnableAchievement(ISocialPlatform socialPlatform) {
			if (_enabled)
				return;

			SocialPlatform = socialPlatform;
			EnableAchievementPlatform(SocialPlatform);

			SocialPlatform.LoadAchievements(inProgress =>
				SocialPlatform.LoadAchievementDescriptions(descriptions => {
					OnAchievementsFetched(inProgress, descriptions);
					ReportPendingAchievement();
				})
			);

			_enabled = true;
		}

		void EnableAchievementPlatform(ISocialPlatform socialPlatform) {
			IAchievementPlatform platform = null;

			// Only iOS and Android get a wrapper, and other runtimes enable nothing here.
			if (Application.platform == RuntimePlatform.IPhonePlayer)
				platform = new IphoneAchievementPlatform(socialPlatform);
			else if (Application.platform == RuntimePlatform.Android)
				platform = new AndroidAchievementPlatform(socialPlatform);

			if (platform != null) {
				Log.Trace("Enable platform achievement", "achievements");
				platform.Enable();
			}
		}

		void OnAchievementsFetched(IAchievement[] inProgress, IAchievementDescription[] descriptions) {
			if (inProgress != null)
				MergeInProgressAchievements(inProgress);
			if (descriptions != null)
				SetAchievementsDescription(descriptions);
			// Either array can be null, or the descriptions empty, when the user is not signed in;
			// then nothing is removed and unknown ids are not dropped, so stored progress is kept.
			if (inProgress == null || descriptions == null)
				Log.Trace("Achievements can only be fetched when the user is authenticated, or able to return in progress achievements.");
			if (_achievements.Count > 0)
				RemoveInvalidAchievement();
			Log.Trace(string.Format("{0} achievements available", _achievements.Count), "achievements");
			Log.Trace(string.Format("{0} achievements In-progress/unlocked", _inProgressAchievements.Count), "achievements");
			_achievementsFetched = _achievements.Count > 0;
		}

		/// <summary>
		/// A local entry wins only with a strictly higher percentage. Local 80 against 50 from the
		/// platform keeps the local entry and attaches a new platform object to it, while a tie
		/// takes the platform's values.
		/// </summary>
		void MergeInProgressAchievements(IAchievement[] inProgress) {
			for (int i = 0; i < inProgress.Length; i++) {
				var socialAchievement = inProgress[i];
				var currentAchievement = GetAchievement(socialAchievement.id);
				var newAchievement = new Achievement(socialAchievement);
				if (currentAchievement != null) {
					// Keep the one with the higher percentage completion
					newAchievement = currentAchievement.PercentCompleted > socialAchievement.percentCompleted ? currentAchievement : newAchievement;
				}

				_inProgressAchievements[newAchievement.Id] = newAchievement;

				if (newAchievement.SocialAchievement == null)
					newAchievement.SocialAchievement = SocialPlatform.CreateAchievement();
			}
		}

		void SetAchievementsDescription(IAchievementDescription[] descriptions) {
			_achievements.Clear();
			for (int i = 0; i < descriptions.Length; i++)
				_achievements[descriptions[i].id] = descriptions[i];
		}
		
		void RemoveInvalidAchievement() {
			var invalidAchievementsId = new List<string>();
			// Ids are collected first because removing from a dictionary while enumerating its
			// keys throws. The removals are not saved here.
			foreach (var o in _inProgressAchievements.Keys) {
				if (_achievements.ContainsKey(o))
					continue;
				invalidAchievementsId.Add(o);
			}

			for (int i = 0; i < invalidAchievementsId.Count; i++)
				RemoveAchievement(invalidAchievementsId[i]);
		}

		void RemoveAchievement(string id) {
			if (string.IsNullOrEmpty(id))
				return;

			_inProgressAchievements.Remove(id);
		}

		void ReportPendingAchievement() {
			// Entries are copied into a queue first, because a report can remove an entry from the
			// dictionary being enumerated.
			var toReport = new Queue<Achievement>();
			Achievement currentAchievement;
			foreach (var achievement in _inProgressAchievements) {
				currentAchievement = achievement.Value;
				if (currentAchievement.Reported)
					continue;
				toReport.Enqueue(currentAchievement);
			}

			Log.Trace(string.Format("{0} achievements will be sync with servers", toReport.Count), "achievements");
			while (toReport.Count > 0) {
				currentAchievement = toReport.Dequeue();
				ReportAchievementProgress(currentAchievement);
			}
		}

		/// <summary>
		/// Every entry is written, whether completed or not.
		/// </summary>
		void SaveAchievements() {
			if (_source == null)
				return;
			_source.WriteAchievements(_inProgressAchievements.Values);
		}
	}
}
