namespace OhBiData
{
	/// <summary>
	/// Base of every kind of game data a manager handles.
	/// </summary>
	public class GameData
	{
	}
}
