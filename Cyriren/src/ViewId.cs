using System.Collections.Concurrent;
using System.Text.Json.Serialization;

namespace Cyriren;

/// <summary>
/// Идентификатор представления. Реальные представления получают неотрицательные номера,
/// виртуальные (составные части компонента) - отрицательные, выдаваемые кодировщиками.
/// </summary>
[JsonConverter(typeof(ViewIdJsonConverter))]
public readonly struct ViewId : IEquatable<ViewId>
{
	private readonly int _value;

	public ViewId(int value)
	{
		_value = value;
	}

	public bool Equals(ViewId other) => _value == other._value;

	public override bool Equals(object? obj) => obj is ViewId other && Equals(other);

	public override int GetHashCode() => _value;

	public override string ToString() => _value.ToString();

	public static bool operator ==(ViewId left, ViewId right) => left._value == right._value;

	public static bool operator !=(ViewId left, ViewId right) => left._value != right._value;

	public static implicit operator int(ViewId id) => id._value;

	public static explicit operator ViewId(int value) => new ViewId(value);

	/// <summary>
	/// Выдаёт виртуальные идентификаторы, производные от идентификатора представления.
	/// </summary>
	public interface IViewIdEncoder
	{
		ViewId Encode(ViewId viewId);

		/// <summary>
		/// Returns the id unchanged when this encoder did not make it.
		/// </summary>
		ViewId Decode(ViewId viewId);
	}

	/// <summary>
	/// Each name gets its own encoder; one encoder gives one virtual id per source id, for the life
	/// of the process.
	/// </summary>
	public static IViewIdEncoder GetVirtualViewIdEncoder(string name) => new VirtualViewIdEncoder(name);

	private sealed class VirtualViewIdEncoder(string name) : IViewIdEncoder
	{
		private static readonly ConcurrentDictionary<(string, int), int> _encoded = new();
		private static readonly ConcurrentDictionary<int, (string Name, int Source)> _decoded = new();
		private static int _lastVirtualId;

		public ViewId Encode(ViewId viewId)
		{
			return new ViewId(_encoded.GetOrAdd((name, viewId._value), key =>
			{
				var id = Interlocked.Decrement(ref _lastVirtualId);
				_decoded[id] = key;
				return id;
			}));
		}

		public ViewId Decode(ViewId viewId)
		{
			return _decoded.TryGetValue(viewId._value, out var source) && source.Name == name
				? new ViewId(source.Source)
				: viewId;
		}
	}
}
