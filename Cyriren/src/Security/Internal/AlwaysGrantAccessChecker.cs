/*
 * Provides a checker with no subject and no parameters whose rule always evaluates to true. Every
 * BuildRule call returns the shared AccessRule.Always instance instead of creating a new rule.
 */
using System;
using System.Collections.Generic;
using Cyriren.Security.Models;

namespace Cyriren.Security.Internal
{
	/// <summary>
	/// ����������� ��� �������, ������������ �������� <see cref="AccessRule.Always"/>
	/// </summary>
	internal sealed class AlwaysGrantAccessChecker : IAccessChecker
	{
		/// <summary>
		/// ��� �����������
		/// </summary>
		public string Name => "Всегда";

		/// <summary>
		/// ��� �������� ��� ����������� == <see langword="null"/>
		/// </summary>
		public Type SubjectType => null;

		
		/// <summary>
		/// ��� �������������� ���������� ����������� == ������ ������
		/// </summary>
		public IEnumerable<Type> ParamTypes
		{
			get
			{
				yield break;
			}
		}
	    
		/// <summary>
		/// Static, so every instance of this checker hands out the same rule object.
		/// </summary>
		private static IAccessRule _rule = AccessRule.Always;
		
		/// <summary>
		/// ������ ������� ������� ����������� �� ������� ������� 
		/// </summary>
		public IAccessRule BuildRule(params object[] parameters)
		{
			// A null or empty parameter array is accepted; passing any argument throws
			// ArgumentException.
			if (parameters != null && parameters.Length > 0) throw new ArgumentException("Неверное количество параметров. Ожидалось 0");
			return _rule;
		}

	}
}
