namespace Framework.OhBiWin
{
	/// <summary>
	/// None is 0, so an unset validator performs no validation.
	/// </summary>
	public enum OBWValidationType
	{
		None,              //placeholdeer for unassigned
		Integer,           //has to be an int
		Float,             //has to be an float
		AlphaNumeric,      //letters and numbers
		Username,          //letters and _
		Name,              //letters, spaces and -
	}
}
