/*
 * Inverts a single required rule's result. ToString renders it as the wrapped rule with a leading
 * "!".
 */
using System;

namespace Cyriren.Security.Internal
{
	internal sealed class NotAccessRule : IAccessRule
	{
		private readonly IAccessRule _rule;

		public NotAccessRule(IAccessRule rule)
		{
			_rule = rule ?? throw new ArgumentNullException(nameof(rule));
		}

		public bool Evaluate(object args)
		{
			return !_rule.Evaluate(args);
		}

		public override string ToString()
		{
			return "{0}{1}".FormatWith("!", _rule);
		}
	}
}
