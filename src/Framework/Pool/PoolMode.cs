/*
 * Chooses whether pooling happens automatically or is handled manually.
 */
namespace Framework.Pool
{
	public enum PoolMode
	{
		Automatic,
		Manual
	}
}
