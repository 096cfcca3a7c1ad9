/*
 * Ordering rules for one type: lists of lower and higher priority types, plus flags to run before
 * or after all others.
 */
using System;
using System.Collections.Generic;

namespace Cyriren.Utils;

public interface IPriority
{
	Type PrioritizedType { get; }
	IEnumerable<Type> LowerPriorityTypes { get; }
	IEnumerable<Type> HigherPriorityTypes { get; }
	bool IsRunsBeforeAll { get; }
	bool IsRunsAfterAll { get; }
}
