namespace OhBiData
{
	/// <summary>
	/// A reference to game data, resolved by its manager.
	/// </summary>
	public class GameDataReference
	{
	}

	/// <summary>
	/// A reference to game data of type T.
	/// </summary>
	public class GameDataReference<T> : GameDataReference
		where T : GameData
	{
	}
}
