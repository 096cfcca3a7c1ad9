/*
 * Object carrying an IPriority that sets its place in a sorted order.
 */
namespace Cyriren.Utils;

public interface IPrioritizedObject
{
	IPriority Priority { get; }
}
