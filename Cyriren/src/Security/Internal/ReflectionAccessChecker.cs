/*
 * Turns a static bool method into an access checker. The method's first parameter is the subject,
 * and the remaining ones are values bound when a rule is built. The constructor validates the
 * signature. Name comes from AccessCheckerAttribute or from the method name. BuildRule checks the
 * supplied values and creates the AccessRule variant whose arity matches the method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cyriren.Security.Models;

namespace Cyriren.Security.Internal
{
	/// <summary>
	/// ������������������� �� ������� 
	/// </summary>
	internal class ReflectionAccessChecker : IAccessChecker
	{
		private readonly string _name;
		private readonly MethodInfo _method;

		public ReflectionAccessChecker(MethodInfo methodInfo)
		{
			// Only bool methods with at most four parameters are accepted, matching the largest
			// AccessRule variant. Whether the method is static is checked in
			// AccessChecker.CreateFrom, not here.
			if (methodInfo.ReturnType != typeof(bool))
				throw new ArgumentException($"������� ������� ������ ���������� ��������� ��������: {methodInfo}.");
			if (methodInfo.GetParameters().Length > 4)
				throw new ArgumentException($"������� ������� �� ������ ����� ����� ������� ���������� �� �����: {methodInfo}.");

			_name = ExtractActionName(methodInfo);
			_method = methodInfo;
		}

		/// <summary>
		/// Virtual and called from the constructor, so an override runs before the body of any
		/// derived constructor.
		/// </summary>
		protected virtual string ExtractActionName(MethodInfo method)
		{
			var attribute = method.GetCustomAttribute<AccessCheckerAttribute>(false);
			if (attribute == null) return method.Name;
			return attribute.AccessCheckerName;
		}


		/// <summary>
		/// Spaces become underscores on every read. For example, an attribute name "Can edit" reads
		/// as "Can_edit".
		/// </summary>
		public string Name => _name.Replace(" ", "_");

		public Type SubjectType
		{
			get
			{
				var parameters = _method.GetParameters();
				// A parameterless method has no subject, so SubjectType is null.
				if (parameters.Length == 0) return null;
				return parameters[0].ParameterType;
			}
		}

		public IEnumerable<Type> ParamTypes
		{
			get
			{
				var parameters = _method.GetParameters();
				// Starts at 1 to skip the subject parameter.
				for (var i = 1; i < parameters.Length; i++)
					yield return parameters[i].ParameterType;
			}
		}

		#region Build Rule --------------

		
		/// <summary>
		/// ������ ������� ������� ����������� �� ������� ������� 
		/// </summary>
		public IAccessRule BuildRule(params object[] parameters)
		{
			var paramInfo = _method.GetParameters();

			// Callers pass all parameters except the subject; a parameterless method has no subject
			// and takes none.
			if (parameters.Length != Math.Max(paramInfo.Length - 1, 0)) throw new ArgumentException("�������� ���������� ����������");
			
			// Argument i matches method parameter i + 1, because parameter 0 is the subject. A
			// null argument throws for value-type parameters unless the Is check matches
			// Nullable<>. A non-null argument must pass Is against the declared type.
			for (var i = 0; i < parameters.Length; i++)
			{
				if (parameters[i] == null)
				{
					if (paramInfo[i + 1].ParameterType.IsValueType &&
					    !paramInfo[i + 1].ParameterType.Is(typeof(Nullable<>))) throw new ArgumentException("�������� ��� ���������");
					continue;
				}
				if (!parameters[i].GetType().Is(paramInfo[i + 1].ParameterType)) throw new ArgumentException("�������� ��� ���������");
			}
			
			var argTypes = paramInfo.Select(p => p.ParameterType).ToArray();
			// Constructor arguments: checker, method, then bound parameters, equal ones included.
			var args = new object[] {this, _method}.Concat(parameters).ToArray();
			// For example, for bool CanEdit(Document d, int level, string tag), BuildRule(5, "x")
			// creates AccessRule<Document, int, string> through its (checker, MethodInfo, P1, P2)
			// constructor. Case 1 passes only the checker and the method.
			switch (paramInfo.Length)
			{
				case 0:
					return new AccessRule(this, _method);
				case 1: return (IAccessRule) Activator.CreateInstance(typeof(AccessRule<>).MakeGenericType(SubjectType), args);
				case 2: return (IAccessRule) Activator.CreateInstance(typeof(AccessRule<,>).MakeGenericType(argTypes), args);
				case 3: return (IAccessRule) Activator.CreateInstance(typeof(AccessRule<,,>).MakeGenericType(argTypes), args);
				case 4: return (IAccessRule) Activator.CreateInstance(typeof(AccessRule<,,,>).MakeGenericType(argTypes), args);
				default: throw new NotSupportedException();
			}
		}


		#endregion
	}
}
