/*
 * Sorts a sequence of any type by priority and returns an enumerable.
 */
using System.Collections.Generic;

namespace Cyriren.Utils;

public interface IPrioritySolver
{
	IEnumerable<T> Sort<T>(IEnumerable<T> sequence);
}
