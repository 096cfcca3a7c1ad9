/*
 * Combines two required rules so that both must pass. The second is evaluated only when the first
 * returns true.
 */
using System;

namespace Cyriren.Security.Internal
{
	internal sealed class AndAccessRule : IAccessRule
	{
		private readonly IAccessRule _rule1;
		private readonly IAccessRule _rule2;

		public AndAccessRule(IAccessRule rule1, IAccessRule rule2)
		{
			_rule1 = rule1 ?? throw new ArgumentNullException(nameof(rule1));
			_rule2 = rule2 ?? throw new ArgumentNullException(nameof(rule2));
		}

		public bool Evaluate(object args)
		{
			var res = _rule1.Evaluate(args);
			// Short-circuits: once the first rule fails, the second rule never runs, so any work
			// or side effects it has are skipped.
			if (res == false) return false;
			return res && _rule2.Evaluate(args);
		}

		public override string ToString()
		{
			return "{0} && {1}".FormatWith(_rule1, _rule2);
		}
	}
}
