namespace Framework.Core
{
	/// <summary>
	/// Lets an object run setup after it is constructed, instead of inside its constructor.
	/// </summary>
	public interface IInitializeObject
	{
		void Initialize();   //called after creating object 
	}
}
