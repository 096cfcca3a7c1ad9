/*
 * Marks a method with a name that ReflectionAccessChecker reports as the checker name instead of
 * the method's own name. It applies at most once per method and is not inherited.
 */
using System;

namespace Cyriren.Security
{
	/// <summary>
	/// ������� ������ ������� ������� �����
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
	public class AccessCheckerAttribute : Attribute
	{
		public AccessCheckerAttribute(string name)
		{
			AccessCheckerName = name;
		}

		/// <summary>
		/// ��� �������
		/// </summary>
		public string AccessCheckerName { get; private set; }
	}
}
