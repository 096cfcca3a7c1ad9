/*
 * Wraps an int as a key that compares, equates and hashes by that int alone, and converts
 * implicitly to and from int.
 */
namespace Cyriren
{
	public struct ElementKey : IEquatable<ElementKey>, IComparable<ElementKey>
	{
		private readonly int _value;

		public ElementKey(int value)
		{
			_value = value;
		}

		public int CompareTo(ElementKey other)
		{
			// other is converted through the implicit int operator.
			return _value.CompareTo((int)other);
		}

		public override bool Equals(object? obj)
		{
			if (obj is not ElementKey other)
			{
				return false;
			}

			return _value.Equals(other._value);
		}

		public bool Equals(ElementKey other)
		{
			return _value.Equals(other._value);
		}

		public override int GetHashCode()
		{
			return _value.GetHashCode();
		}

		public override string ToString()
		{
			return _value.ToString();
		}

		public static implicit operator int(ElementKey key) => key._value;

		public static implicit operator ElementKey(int value) => new ElementKey(value);

		/// <summary>
		/// int.MaxValue makes this sentinel sort after every other key under CompareTo.
		/// </summary>
		internal static readonly ElementKey Unspecified = new ElementKey(int.MaxValue);
	}
}
