/*
 * Checks AchievementsManager against an in-memory source and test platforms, asserting on what the
 * manager saved and reported rather than on its internals. MemorySource.Stored is both the
 * manager's input and where its writes land, so reading it after a call shows the saved state.
 * Recorded reads back what a GameCenterPlatform accepted. Application.platform and the completion
 * banner are static, so a test that changes them shares that state with the others.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Framework.SocialManagement;
using ProtoBuf;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using Xunit;

namespace Framework.Tests {
	public class AchievementsTests {
		/// <summary>
		/// ReadAchievements hands out the live list, while WriteAchievements replaces it with a
		/// copy, so after a write Stored holds exactly the last set written.
		/// </summary>
		class MemorySource : IAchievementSource {
			public List<Achievement> Stored = new List<Achievement>();

			public IEnumerable<Achievement> ReadAchievements() {
				return Stored;
			}

			public void WriteAchievements(IEnumerable<Achievement> achievements) {
				Stored = achievements.ToList();
			}
		}

		/// <summary>
		/// Serves as both platform and achievement: both loads call back with null and every report
		/// fails, which models a player who is not signed in.
		/// </summary>
		class SignedOutPlatform : ISocialPlatform, IAchievement {
			public string id { get; set; }
			public double percentCompleted { get; set; }
			public IAchievement CreateAchievement() { return new SignedOutPlatform(); }
			public void LoadAchievements(Action<IAchievement[]> callback) { callback(null); }
			public void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback) { callback(null); }
			public void ReportProgress(Action<bool> callback) { callback(false); }
		}

		/// <summary>
		/// Fills the dictionary only because this platform calls back before LoadAchievements
		/// returns; a platform that called back later would leave it empty here.
		/// </summary>
		static Dictionary<string, double> Recorded(GameCenterPlatform platform) {
			var recorded = new Dictionary<string, double>();
			platform.LoadAchievements(all => {
				foreach (var achievement in all)
					recorded[achievement.id] = achievement.percentCompleted;
			});
			return recorded;
		}

		[Fact]
		public void KeepsProgressLocally() {
			var source = new MemorySource();
			source.Stored.Add(new Achievement { Id = "old", PercentCompleted = 40 });
			var manager = new AchievementsManager();
			var unlocked = new List<string>();
			manager.Unlocked += (sender, e) => unlocked.Add(e.Id);
			manager.Initialize(source);

			// The asserts expect 150 to clamp to 100 and unlock "win", the later 20 not to lower
			// it, and -5 to clamp to 0. They also expect "win" to be the only unlock and the
			// stored "old" to stay at 40.
			manager.CompleteAchievement("win", 150);
			manager.CompleteAchievement("win", 20);
			manager.CompleteAchievement("lost", -5);

			Assert.Equal(new[] { "win" }, unlocked);
			var stored = source.Stored.ToDictionary(a => a.Id, a => a.PercentCompleted);
			Assert.Equal(new Dictionary<string, double> { { "old", 40 }, { "win", 100 }, { "lost", 0 } }, stored);
		}

		[Fact]
		public void SyncsPendingProgressWithPlatform() {
			// The platform already holds high=60 and low=20 before the manager sees it, and it
			// declares "a" and "b" but not "gone".
			var platform = new GameCenterPlatform("a", "b", "old", "high", "low");
			foreach (var entry in new Dictionary<string, double> { { "high", 60 }, { "low", 20 } }) {
				var achievement = platform.CreateAchievement();
				achievement.id = entry.Key;
				achievement.percentCompleted = entry.Value;
				achievement.ReportProgress(success => {});
			}
			var source = new MemorySource();
			source.Stored.Add(new Achievement { Id = "old", PercentCompleted = 40 });
			source.Stored.Add(new Achievement { Id = "high", PercentCompleted = 30 });
			source.Stored.Add(new Achievement { Id = "low", PercentCompleted = 70 });
			source.Stored.Add(new Achievement { Id = "gone", PercentCompleted = 10 });
			var manager = new AchievementsManager();
			manager.Initialize(source);
			manager.CompleteAchievement("a");
			manager.CompleteAchievement("b", 50);

			manager.EnableAchievement(platform);

			// Each id is expected to keep the larger of its stored and platform values: high takes
			// 60 over the stored 30, and low keeps its stored 70 over 20. "gone" is not declared,
			// so it is expected in neither the platform nor the source.
			var expected = new Dictionary<string, double> { { "a", 100 }, { "b", 50 }, { "old", 40 }, { "high", 60 }, { "low", 70 } };
			Assert.Equal(expected, Recorded(platform));
			Assert.Equal(expected, source.Stored.ToDictionary(a => a.Id, a => a.PercentCompleted));
			Assert.All(source.Stored, a => Assert.True(a.Reported));

			// After enabling, completions are expected to reach the platform directly. "b" goes
			// from 50 to 100, and the undeclared id is refused and never stored.
			manager.CompleteAchievement("b");
			manager.CompleteAchievement("undeclared");
			Assert.Equal(100, Recorded(platform)["b"]);
			Assert.DoesNotContain(source.Stored, a => a.Id == "undeclared");
		}

		[Fact]
		public void KeepsStoredProgressWhenSignedOut() {
			var source = new MemorySource();
			source.Stored.Add(new Achievement { Id = "old", PercentCompleted = 40 });
			var manager = new AchievementsManager();
			manager.Initialize(source);
			// With a signed-out platform the later "win" is expected not to be stored at all,
			// leaving only "old".
			manager.EnableAchievement(new SignedOutPlatform());
			manager.CompleteAchievement("win");
			Assert.Equal(new[] { "old" }, source.Stored.Select(a => a.Id));
		}

		[Fact]
		public void IphoneTurnsOnCompletionBanner() {
			// The finally block puts the static platform back for the other tests; the banner flag
			// is static too and is checked after the reset.
			Application.platform = RuntimePlatform.IPhonePlayer;
			try {
				new AchievementsManager().EnableAchievement(new GameCenterPlatform());
			} finally {
				Application.platform = RuntimePlatform.LinuxPlayer;
			}
			Assert.True(GameCenterPlatform.DefaultAchievementCompletionBanner);
		}

		[Fact]
		public void AchievementRoundTripsThroughProtobuf() {
			var stream = new MemoryStream();
			// Reported must survive the round trip, because FileAchievementSource stores
			// achievements in this format.
			Serializer.Serialize(stream, new Achievement { Id = "a", PercentCompleted = 40, Reported = true });
			stream.Position = 0;
			var read = Serializer.Deserialize<Achievement>(stream);
			Assert.Equal("a", read.Id);
			Assert.Equal(40, read.PercentCompleted);
			Assert.True(read.Reported);
		}
	}
}
