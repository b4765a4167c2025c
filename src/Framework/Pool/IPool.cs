/*
 * Defines contracts for object pools and for disposable objects that can be pooled.
 */
using System;

namespace Framework.Pool
{
	public interface IPool
	{
		void Reset();
		void Clear();
	}

	public interface IPoolable : IDisposable
	{
		void Reset();
		bool IsPooled { get; set; }
	}
}
