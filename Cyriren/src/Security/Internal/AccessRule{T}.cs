/*
 * Wraps a static bool method that takes only the subject as a rule with no bound values. Unlike
 * the variants with parameters, Evaluate here is public.
 */
using System;
using System.Reflection;

namespace Cyriren.Security.Internal
{
	/// <summary>
	/// ��������� ������� ���������� ������� �����
	/// </summary>
	internal class AccessRule<T> : IAccessRule
	{
		#region Static ---------------
			
		private readonly Func<T, bool> _evaluate;
		private readonly IAccessChecker _checker;
		
		private static Func<T, bool> BuildFunc(MethodInfo method)
		{
			// Throws ArgumentException when the method's signature does not fit Func<T, bool>.
			return (Func<T, bool>) Delegate.CreateDelegate(typeof(Func<T, bool>), method);
		}

		#endregion

		#region Methods ------------------

		/// <summary>
		/// ������������� ����������� � ����������� ������� ����������� 	<param name="checker" /> , ����������� � ���� 
		/// ��� �����������, ��������������� � ������� <param name="method" /> � ��������������� �����������
		/// </summary>
		public AccessRule(IAccessChecker checker, MethodInfo method) :
			this(checker, BuildFunc(method))
		{
		}

		/// <summary>
		/// ������������� ����������� �  ������� <param name="checker" />,  ���������� ���� ��� �����������, ��������������� � ������� 
		/// <param name="ruleDelegate" /> � ��������������� �����������
		/// </summary>
		public AccessRule(IAccessChecker checker, Func<T, bool> ruleDelegate)
		{
			_checker = checker;
			_evaluate = ruleDelegate;
		}

		public bool Evaluate(object args)
		{
			// A non-null argument that is not a T gives false without calling the method. Null is
			// passed on as default(T), for example false when T is bool.
			if (!(args is T) && args != null) return false;
			return _evaluate(args == null ? default(T) : (T) args);
		}
		
		public override string ToString()
		{
			// With no bound values, only the checker name and empty parentheses are shown.
			return "{0}()".FormatWith(_checker.Name);
		}
		
		#endregion
	}
}
