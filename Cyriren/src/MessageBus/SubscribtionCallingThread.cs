/*
 * Chooses which thread a subscription runs on: unspecified or the main thread.
 */
namespace Cyriren.MessageBus
{
	public enum SubscribtionCallingThread
	{
		Unspecified,
		MainThread
	}
}
