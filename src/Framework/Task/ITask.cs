/*
 * Defines a startable, cancellable task that reports progress and a finished event, plus task
 * queue modes.
 */
using System;

namespace Framework.Task
{
	public enum TaskQueueMode
	{
		Finite,
		Continuous
	}

	public interface ITask
	{
		event Action Finished;
		void Start();
		void Cancel();

		bool IsFinished { get; }
		float Progress { get; }
		string Name { get; }
	}
}
