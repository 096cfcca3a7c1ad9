/*
 * Wraps a parameterless static bool method as an access rule that ignores the evaluation argument.
 * The file also supplies the shared Always and Never rules, and the parameter formatter that the
 * generic rule types use in ToString. Always and Never are single static instances, so every
 * checker that returns them hands out the same object.
 */
using System;
using System.Reflection;

namespace Cyriren.Security.Internal
{
	/// <summary>
	/// ��������� ������� ���������� ������� �����
	/// </summary>
	internal class AccessRule : IAccessRule
	{
		#region Static ---------------
		

		private readonly Func<bool> _evaluate;
		private readonly IAccessChecker _checker;

		public static readonly IAccessRule Always = new AlwaysAccessRule();
		public static readonly IAccessRule Never = new NeverAccessRule();
		
		private static Func<bool> BuildFunc(MethodInfo method)
		{
			// CreateDelegate throws ArgumentException when the method's signature does not fit
			// Func<bool>, for example when it takes parameters or is an instance method.
			return (Func<bool>)Delegate.CreateDelegate(typeof(Func<bool>), method);
		}
		
		internal static string ParamToString(object param)
		{
			if (param == null) return "�����";
			var type = param.GetType();
			// Strings, Guids and DateTimes are wrapped in single quotes so they read as literals:
			// the string abc becomes 'abc'.
			if (type == typeof(string) || type == typeof(Guid) || type == typeof(DateTime))
			{
				return "'{0}'".FormatWith(param.ToString());
			}
			else if (type.IsEnum)
			{
				// Enums print as their integer value, not the member name. A member whose value is
				// 2 prints as 2.
				return Convert.ToInt32(param).ToString();
			}
			else
			{
				// Everything else uses its own ToString, which for numbers follows the current
				// culture.
				return param.ToString();
			}
		}

		#endregion

		#region Methods ------------------

		/// <summary>
		/// ������������� ����������� � ����������� ������� 	<param name="checker" /> , ����������� � ���� 
		/// ��� �����������, ��������������� � ������� <param name="method" />
		/// </summary>
		public AccessRule(IAccessChecker checker, MethodInfo method) : 
			this(checker, BuildFunc(method))
		{
		}

		/// <summary>
		/// ������������� ����������� � ������� 	<param name="checker" /> , ����������� � ���� 
		/// ��� �����������, ��������������� � ������� <param name="ruleDelegate" />
		/// </summary>
		public AccessRule(IAccessChecker checker, Func<bool> ruleDelegate)
		{
			_checker = checker;
			_evaluate = ruleDelegate;
		}
		
		/// <summary>
		/// ��������� ������� � ��������� ����������� �������
		/// </summary>
		public bool Evaluate(object args)
		{
			// The argument is ignored; the result depends only on the wrapped method.
			return _evaluate();
		}
		
		public override string ToString()
		{
			// Renders the checker name followed by empty parentheses, because no values are bound.
			return "{0}()".FormatWith(_checker.Name);
		}

		#endregion

		sealed class AlwaysAccessRule : IAccessRule
		{
			public bool Evaluate(object args)
			{
				return true;
			}

			public override string ToString()
			{
				return "������()";
			}
		}

		sealed class NeverAccessRule : IAccessRule
		{
			public bool Evaluate(object args)
			{
				return false;
			}

			public override string ToString()
			{
				return "�������()";
			}
		}
	}
}
