/*
 * Models a three-state access decision (granted, denied, not specified) with combining operators.
 * The constructor is private and only the three static fields call it, so every value is one of
 * those shared instances. AND lets a denial win and OR lets a grant win. In both, a not-specified
 * side leaves the other side's result unchanged.
 */
using System;

namespace Cyriren.Security.Internal
{
	/// <summary>
	/// ��� ���� ������� ����������� �������, ������������� � ���� ��� ����� �� ����
	/// </summary>
	internal class AccessType : IEquatable<AccessType>
	{
		#region Static ----------

		/// <summary>
		/// ��� ����
		/// </summary>
		public static readonly AccessType Granted = new AccessType(AccessRights.Granted);
		
		/// <summary>
		/// ��� ����
		/// </summary>
		public static readonly AccessType Denied = new AccessType(AccessRights.Denied);
		
		/// <summary>
		/// ��� ������ �� ����������
		/// </summary>
		public static readonly AccessType NotSpecified = new AccessType(AccessRights.NotSpecified);

		// partial-������� ��� ������������� ����� ����
		private static readonly int _hashPart = new Guid("6a1faa76-b6c8-42d7-9983-f3bd366bbbb2").GetHashCode();

		#endregion


		public AccessRights Rights
		{
			get { return _rights; }
		}

		private readonly AccessRights _rights;

		private AccessType(AccessRights rights)
		{
			_rights = rights;
		}

		/// <summary>
		/// Denied on either side gives Denied. Otherwise Granted on either side gives Granted, and
		/// two NotSpecified values give NotSpecified. For example, Granted &amp; NotSpecified is
		/// Granted, and Granted &amp; Denied is Denied.
		/// </summary>
		public static AccessType operator &(AccessType self, AccessType other)
		{
			switch (self._rights)
			{
				case AccessRights.Granted: return other._rights == AccessRights.Denied ? Denied : Granted;
				case AccessRights.Denied: return Denied;
				default:
					switch (other._rights)
					{
						case AccessRights.Granted: return Granted;
						case AccessRights.Denied: return Denied;
						default: return NotSpecified;
					}
			}
		}

		/// <summary>
		/// Mirror of the AND operator. Granted on either side gives Granted; otherwise Denied on
		/// either side gives Denied. For example, Denied | NotSpecified is Denied, and Denied |
		/// Granted is Granted.
		/// </summary>
		public static AccessType operator |(AccessType self, AccessType other)
		{
			switch (self._rights)
			{
				case AccessRights.Granted: return Granted;
				case AccessRights.Denied: return other._rights == AccessRights.Granted ? Granted : Denied;
				default:
					switch (other._rights)
					{
						case AccessRights.Granted: return Granted;
						case AccessRights.Denied: return Denied;
						default: return NotSpecified;
					}
			}
		}

		/// <summary>
		/// Swaps Granted and Denied; NotSpecified stays NotSpecified, since there is no decision to
		/// invert.
		/// </summary>
		public static AccessType operator !(AccessType self)
		{
			switch (self._rights)
			{
				case AccessRights.Granted: return Denied;
				case AccessRights.Denied: return Granted;
				default: return NotSpecified;
			}
		}

		/// <summary>
		/// Compares the wrapped rights values rather than the references.
		/// </summary>
		public static bool operator ==(AccessType first, AccessType second)
		{
			return first._rights == second._rights;
		}

		public static bool operator !=(AccessType first, AccessType second)
		{
			return first._rights != second._rights;
		}

		public override bool Equals(object obj)
		{
			if (!(obj is AccessType)) return false;
			return _rights == ((AccessType) obj)._rights;
		}

		public bool Equals(AccessType other)
		{
			return _rights == other._rights;
		}

		public override int GetHashCode()
		{
			// A fixed offset for this type plus the enum's hash. The addition wraps around in C#'s
			// default unchecked context.
			return _hashPart + _rights.GetHashCode();
		}

		public override string ToString()
		{
			// Enum.GetName returns the member name, or null if the value has no named member.
			return Enum.GetName(typeof(AccessRights), _rights);
		}
	}
}
