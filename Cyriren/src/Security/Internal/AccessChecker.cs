/*
 * Provides two kinds of access checker. A static factory builds a reflection-based checker for a
 * static method and caches it. The other checker is built from a delegate, and the caller supplies
 * its name, subject type, parameter types and rule builder. The cache is shared by all threads and
 * keyed by MethodInfo, so each method maps to a single checker instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;

namespace Cyriren.Security.Internal
{
	/// <summary>
	/// ������� �� ������ �����
	/// </summary>
	internal class AccessChecker : IAccessChecker
	{
		#region Fields ----------------

		private readonly string _name;
		private readonly Type _subjectType;
		private readonly Type[] _paramTypes;
		private readonly Func<object[], IAccessRule> _buildRule;
		/// <summary>
		/// Process-wide and only ever added to, so entries stay for the life of the process.
		/// </summary>
		private static readonly ConcurrentDictionary<MethodInfo,IAccessChecker> _cache = new ConcurrentDictionary<MethodInfo,IAccessChecker>();

		#endregion



		#region Methods --------------------------

		/// <summary>
		/// ������� ��� �������� �� ������ <paramref name="methodInfo"/>
		/// </summary>
		public static IAccessChecker CreateFrom(MethodInfo methodInfo)
		{
			if( methodInfo == null ) throw new ArgumentNullException(nameof(methodInfo));
			if( !methodInfo.IsStatic ) throw new ArgumentException("Non static AccessCheckers does not supported. Please mark method '{0}' as static".FormatWith(methodInfo));

			if (_cache.TryGetValue(methodInfo, out var chk)) return chk;
			chk = new ReflectionAccessChecker(methodInfo);
			// If two threads race, TryAdd fails for the loser. The loser then returns the instance
			// the winner stored, so both callers get the same checker.
			if (_cache.TryAdd(methodInfo, chk)) return chk;
			return _cache[methodInfo];
		}

	
		public AccessChecker(string name, Type subjectType, Type[] paramTypes, Func<object[], IAccessRule> buildRule)
		{
			if( name == null ) throw new ArgumentNullException(nameof(name));
			_name = name;
			_subjectType = subjectType;
			// A null list becomes an empty array, so ParamTypes can always be enumerated.
			_paramTypes = paramTypes ?? Type.EmptyTypes;
			_buildRule = buildRule ?? throw new ArgumentNullException(nameof(buildRule));
		}

		#endregion
		
		
		#region IAccessChecker impl. -------------

		public string Name => _name;
		public Type SubjectType => _subjectType;
		public IEnumerable<Type> ParamTypes
		{
			get
			{
				// Yielding each item hands out an iterator rather than the array, so callers
				// cannot cast it back and change the stored types.
				foreach (var type in _paramTypes)
					yield return type;
			}
		}
		public IAccessRule BuildRule(params object[] parameters)
		{
			// The supplied builder receives the parameters as they are; this class checks neither
			// their count nor their types.
			return _buildRule(parameters);
		}

		#endregion
	}
}
