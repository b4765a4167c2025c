/*
 * Defines an achievement store that reads and writes whole sequences of achievements.
 */
using System.Collections;
using System.Collections.Generic;

namespace Framework.SocialManagement
{
	public interface IAchievementSource
	{
		IEnumerable<Achievement> ReadAchievements();
		void WriteAchievements(IEnumerable<Achievement> achievements);
	}
}
