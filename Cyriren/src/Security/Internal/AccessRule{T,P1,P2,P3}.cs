/*
 * Binds a static bool method of a subject and three parameters to fixed parameter values, so the
 * rule is later evaluated against a subject alone. Evaluate is implemented explicitly, so it can
 * only be reached through an IAccessRule reference. ToString shows the checker name with the three
 * bound values.
 */
using System;
using System.Reflection;

namespace Cyriren.Security.Internal
{
	/// <summary>
	/// ��������� ������� ���������� ������� �����
	/// </summary>
	internal class AccessRule<T, P1, P2, P3> : IAccessRule
	{
		#region Static
			
		private readonly Func<T, P1, P2, P3, bool> _evaluate;
		private readonly P1 _param1;
		private readonly P2 _param2;
		private readonly P3 _param3;
		private readonly IAccessChecker _checker;
		
		private static Func<T, P1, P2, P3, bool> BuildFunc(MethodInfo method)
		{
			// Throws ArgumentException when the method's signature does not fit Func<T, P1, P2,
			// P3, bool>.
			return (Func<T, P1, P2, P3, bool>) Delegate.CreateDelegate(typeof(Func<T, P1, P2, P3, bool>), method);
		}

		#endregion

		#region Methods ------------------

		/// <summary>
		/// ������������� ����������� � ����������� ������� ����������� 	<param name="checker" /> , ����������� � ���� 
		/// ��� �����������, ��������������� � ������� <param name="method" /> � ��������������� �����������
		/// <param name="param1"/>
		/// </summary>
		public AccessRule(IAccessChecker checker, MethodInfo method, P1 param1, P2 param2, P3 param3) :
			this(checker, BuildFunc(method), param1, param2, param3)
		{
		}

		/// <summary>
		/// ������������� ����������� �  ������� <param name="checker" />,  ���������� ���� ��� �����������, ��������������� � ������� 
		/// <param name="ruleDelegate" /> � ��������������� �����������
		/// <param name="param1"/>
		/// </summary>
		public AccessRule(IAccessChecker checker, Func<T, P1, P2, P3, bool> ruleDelegate, P1 param1, P2 param2, P3 param3)
		{
			_checker = checker;
			_param1 = param1;
			_param2 = param2;
			_param3 = param3;
			// The three values are kept for the life of the rule and passed unchanged to every
			// evaluation.
			_evaluate = ruleDelegate;
		}

		bool IAccessRule.Evaluate(object args)
		{
			// A non-null argument of another type returns false without calling the method. Null
			// is passed on as default(T): for example 0 when T is int, or null when T is a class.
			if (!(args is T) && args != null) return false;
			return _evaluate(args == null ? default(T) : (T) args, _param1, _param2, _param3);
		}
		
		public override string ToString()
		{
			// Each bound value goes through AccessRule.ParamToString, so strings come out quoted
			// and enums as numbers.
			return "{0}({1}, {2}, {3})".FormatWith(_checker.Name, AccessRule.ParamToString(_param1), AccessRule.ParamToString(_param2),AccessRule.ParamToString(_param3));
		}
		
		#endregion
	}
}
