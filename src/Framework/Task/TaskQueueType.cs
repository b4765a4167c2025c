/*
 * Names how a task queue runs its tasks and which state the queue is in.
 */
namespace Framework.Task
{
	public enum TaskQueueType
	{
		Sync,
		Async,
		Coroutine,
		DelayedCoroutine
	}

	public enum TaskQueueState
	{
		Waiting,
		Processing,
		Finished,
	}
}
