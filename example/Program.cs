/*
 * Wraps the save file named by the first argument in a FileAchievementSource and hands it to the
 * shared AchievementsManager instance. The remaining arguments then drive that manager. The
 * manager reaches the file only through that source, so the last loop rereads the file to show
 * what was saved, including the Reported flags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Framework.SocialManagement;
using ProtoBuf;
using UnityEngine.SocialPlatforms.GameCenter;

namespace Example {
	/// <summary>
	/// Keeps the achievements in a save file, written with protobuf-net.
	/// </summary>
	sealed class FileAchievementSource : IAchievementSource {
		readonly string _path;

		public FileAchievementSource(string path) {
			_path = path;
		}

		public IEnumerable<Achievement> ReadAchievements() {
			// A missing file reads as an empty list, so a first run starts with no achievements.
			if (!File.Exists(_path))
				return new List<Achievement>();
			using (var file = File.OpenRead(_path))
				return Serializer.Deserialize<List<Achievement>>(file);
		}

		public void WriteAchievements(IEnumerable<Achievement> achievements) {
			// File.Create truncates an existing file, so each write replaces the whole saved list.
			using (var file = File.Create(_path))
				Serializer.Serialize(file, new List<Achievement>(achievements));
		}
	}

	/// <summary>
	/// Usage: SAVE-FILE [ID | ID=PERCENT]... Completes each achievement offline, then syncs them
	/// with a platform that declares first-win, explorer and collector.
	/// </summary>
	static class Program {
		static int Main(string[] args) {
			if (args.Length == 0) {
				Console.Error.WriteLine("usage: SAVE-FILE [ID | ID=PERCENT]...");
				return 1;
			}

			var source = new FileAchievementSource(args[0]);
			var manager = AchievementsManager.Instance;
			// The handler is attached before any completion call, so every unlock the manager
			// raises is printed.
			manager.Unlocked += (sender, e) => Console.WriteLine("unlocked {0} (reported: {1})", e.Id, e.Reported);
			manager.Initialize(source);

			for (int i = 1; i < args.Length; i++) {
				// "win=50" splits into two parts and sets 50 percent, while a bare "win" completes
				// fully. double.Parse follows the current culture and throws on text that is not a
				// number.
				var parts = args[i].Split('=');
				if (parts.Length > 1)
					manager.CompleteAchievement(parts[0], double.Parse(parts[1]));
				else
					manager.CompleteAchievement(parts[0]);
			}

			var platform = new GameCenterPlatform("first-win", "explorer", "collector");
			manager.EnableAchievement(platform);

			platform.LoadAchievements(recorded => {
				foreach (var achievement in recorded)
					Console.WriteLine("platform: {0} {1}%", achievement.id, achievement.percentCompleted);
			});
			foreach (var achievement in source.ReadAchievements())
				Console.WriteLine("save file: {0} {1}% reported: {2}", achievement.Id, achievement.PercentCompleted, achievement.Reported);
			return 0;
		}
	}
}
