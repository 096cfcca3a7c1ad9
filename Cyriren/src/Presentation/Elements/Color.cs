using System.Globalization;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Цвет RGB с прозрачностью: Transparency 255 - непрозрачный, 0 - полностью прозрачный.
/// </summary>
[JsonConverter(typeof(JsonColorConverter))]
public sealed record Color(byte R, byte G, byte B, byte Transparency = 255)
{
	public static Color Transparent { get; } = new(0, 0, 0, 0);

	/// <summary>
	/// Takes "#rgb", "#rrggbb" or "#rrggbbaa".
	/// </summary>
	public static Color FromHex(string hex)
	{
		var digits = hex.TrimStart('#');
		if (digits.Length == 3)
			digits = string.Concat(digits.Select(x => new string(x, 2)));

		if (digits.Length is not (6 or 8))
			throw new FormatException($"'{hex}' is not a hex color.");

		byte Part(int index) => byte.Parse(digits.AsSpan(index * 2, 2), NumberStyles.HexNumber);

		return new Color(Part(0), Part(1), Part(2), digits.Length == 8 ? Part(3) : (byte)255);
	}

	/// <summary>
	/// The alpha goes from 0 (transparent) to 1 (opaque).
	/// </summary>
	public static Color FromRgba(byte r, byte g, byte b, double alpha) => new(r, g, b, (byte)Math.Round(alpha * 255));

	public string ToHtmlColor() => Transparency == 255 ? $"#{R:x2}{G:x2}{B:x2}" : $"#{R:x2}{G:x2}{B:x2}{Transparency:x2}";
}
