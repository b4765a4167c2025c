/*
 * Defines key-based property access for proxy data and names two proxy data kinds.
 */
namespace Framework.Data
{
	public interface IProxyData
	{
		void SetProperty(string key, object value);
		object GetProperty(string key);
	}
	
	public enum ProxyDataType
	{
		SaveObject,
		ParseObject
	}
}
