/*
 * Two callback shapes for events: no argument, or one sender.
 */
namespace EventProcess
{
	public delegate void EventProcessFunction();

	public delegate void EventProcessFunction<T>(T sender);
}
