namespace OhBiScript
{
	/// <summary>
	/// Category of a script token.
	/// </summary>
	public enum TokenType {
		Operator,   
		Litteral,  
		String,
		Number,     
		Boolean,
		Unknown		//not implemented yet
	}
}
