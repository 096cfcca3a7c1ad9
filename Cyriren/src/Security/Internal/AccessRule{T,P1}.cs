/*
 * Binds a static bool method of a subject and one parameter to a fixed parameter value, so the
 * rule is later evaluated against a subject alone. Evaluate is an explicit interface
 * implementation, reached only through IAccessRule.
 */
using System;
using System.Reflection;

namespace Cyriren.Security.Internal
{
	/// <summary>
	/// ��������� ������� ���������� ������� �����
	/// </summary>
	internal class AccessRule<T, P1> : IAccessRule
	{
		#region Static
			
		private readonly Func<T, P1, bool> _evaluate;
		private readonly P1 _param1;
		private readonly IAccessChecker _checker;
		
		private static Func<T, P1, bool> BuildFunc(MethodInfo method)
		{
			// Throws ArgumentException when the method's signature does not fit Func<T, P1, bool>.
			return (Func<T, P1, bool>) Delegate.CreateDelegate(typeof(Func<T, P1, bool>), method);
		}

		#endregion

		#region Methods ------------------

		/// <summary>
		/// ������������� ����������� � ����������� ������� ����������� 	<param name="checker" /> , ����������� � ���� 
		/// ��� �����������, ��������������� � ������� <param name="method" /> � ��������������� �����������
		/// <param name="param1"/>
		/// </summary>
		public AccessRule(IAccessChecker checker, MethodInfo method, P1 param1) :
			this(checker, BuildFunc(method), param1)
		{
		}

		/// <summary>
		/// ������������� ����������� �  ������� <param name="checker" />,  ���������� ���� ��� �����������, ��������������� � ������� 
		/// <param name="ruleDelegate" /> � ��������������� �����������
		/// <param name="param1"/>
		/// </summary>
		public AccessRule(IAccessChecker checker, Func<T, P1, bool> ruleDelegate, P1 param1)
		{
			_checker = checker;
			_param1 = param1;
			_evaluate = ruleDelegate;
		}

		bool IAccessRule.Evaluate(object args)
		{
			// An argument of the wrong type returns false without calling the method. Null is
			// passed as default(T).
			if (!(args is T) && args != null) return false;
			return _evaluate(args == null ? default(T) : (T) args, _param1);
		}
		
		public override string ToString()
		{
			// Renders the checker name with the single bound value formatted by
			// AccessRule.ParamToString.
			return "{0}({1})".FormatWith(_checker.Name, AccessRule.ParamToString(_param1));
		}
		
		#endregion
	}
}
