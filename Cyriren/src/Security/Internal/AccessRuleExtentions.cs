/*
 * Combines access rules with AND, OR and NOT, treating a null rule as absent rather than as true
 * or false.
 */
namespace Cyriren.Security.Internal
{
	/// <summary>
	/// ���������� �������
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	internal static class AccessRuleExtentions
	{
		/// <summary>
		/// ��������� AND ������� <paramref name="rule"/> ��������� � �������� ������ � ������������� ����� ������
		/// </summary>
		public static IAccessRule And(this IAccessRule currentRule, IAccessRule rule)
		{
			// A null on either side returns the other side unchanged. So null.And(r) is r,
			// r.And(null) is r, and folding a list that starts from null yields the first rule
			// itself.
			if (currentRule == null)  return rule;
			if (rule == null) return currentRule;
			return new AndAccessRule(currentRule, rule);
		}

		/// <summary>
		/// ��������� OR ������� <paramref name="rule"/> ��������� � �������� ������ � ������������� ����� ������
		/// </summary>
		public static IAccessRule Or(this IAccessRule currentRule, IAccessRule rule)
		{
			if (currentRule == null)  return rule;
			if (rule == null) return currentRule;
			return new OrAccessRule(currentRule, rule);
		}

		/// <summary>
		/// ������������� ������� ������� 
		/// </summary>
		public static IAccessRule Inverce(this IAccessRule rule)
		{
			// Null stays null here, whereas passing null to the NotAccessRule constructor throws
			// ArgumentNullException.
			if (rule == null) return null;
			return new NotAccessRule(rule);
		}
	}
}
