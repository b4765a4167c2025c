namespace Framework.OhBiWin
{
	/// <summary>
	/// The input type controls correction and masking of typed text.
	/// </summary>
	public enum OBWInputType
	{
		//This is the standard input type
		Standard,

		//This type enables auto-correct for all platforms. 
		//Auto-correct will automatically fix obvious spelling mistakes or typos. 
		//The user can still choose to override it.
		AutoCorrect,

		//This type hides the text as you type it, so that it won't be visible to for instance people looking at the screen.
		Password
	}
}
