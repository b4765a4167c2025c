/*
 * Holds one achievement's id, progress and reported flag for protobuf storage. Id and progress are
 * mirrored into an attached platform IAchievement, so a report sends the current values.
 */
using System;
using UnityEngine.SocialPlatforms;
using ProtoBuf;

namespace Framework.SocialManagement {
	[ProtoContract]
	public sealed class Achievement {
		string _id;
		double _percentCompleted;

		IAchievement _socialAchievement;

		[ProtoMember(1)]
		public string Id {
			get { return _id; }
			set {
				_id = value;
				if (_socialAchievement != null)
					_socialAchievement.id = value;
			}
		}

		[ProtoMember(2)]
		public double PercentCompleted {
			get { return _percentCompleted; }
			set {
				// Progress is clamped to 0..100, so 150 stores 100 and -5 stores 0. Every set
				// clears Reported, so when loading, Reported has to be restored after
				// PercentCompleted.
				value = Math.Max(0, value);
				value = Math.Min(value, 100);
				_percentCompleted = value;
				if (_socialAchievement != null)
					_socialAchievement.percentCompleted = value;
				Reported = false;
			}
		}

		[ProtoMember(3)]
		public bool Reported { get; set; }

		public bool Completed { get { return PercentCompleted >= 100; } }
		internal IAchievement SocialAchievement {
			get { return _socialAchievement; }
			// Attaching a platform object pushes this entry's id and progress into it, overwriting
			// whatever it held.
			set {
				_socialAchievement = value;
				_socialAchievement.id = _id;
				_socialAchievement.percentCompleted = PercentCompleted;
			}
		}

		public Achievement() {}

		/// <summary>
		/// Copies the platform values without clamping and leaves Reported false.
		/// </summary>
		public Achievement(IAchievement socialAchievement) {
			_id = socialAchievement.id;
			_percentCompleted = socialAchievement.percentCompleted;
			_socialAchievement = socialAchievement;
		}

		/// <summary>
		/// Without a platform object the callback still gets true, but Reported stays false, so the
		/// entry still counts as unreported.
		/// </summary>
		internal void ReportProgress(Action<bool> callback) {
			if (_socialAchievement != null) {
				_socialAchievement.ReportProgress(success => {
					if (success)
						Reported = true;
					if (callback != null)
						callback(success);
				});
			} else if (callback != null)
				callback(true);
		}
	}
}
