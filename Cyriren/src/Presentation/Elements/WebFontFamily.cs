using System;
using System.Collections.Generic;
using System.Linq;

namespace Cyriren.Presentation.Elements;

/// <summary>A local font family composed of one or more <see cref="WebFontFace"/> resources.</summary>
public sealed class WebFontFamily
{
    /// <summary>The CSS family name, without the list of fallback families.</summary>
    public string Name { get; }

    /// <summary>The local font resources that compose this family.</summary>
    public IReadOnlyList<WebFontFace> Faces { get; }

    /// <summary>The optional letter spacing of this family.</summary>
    public LetterSpacing? LetterSpacing { get; init; }

    /// <summary>Initializes a local font family.</summary>
    public WebFontFamily(string name, params WebFontFace[] faces)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(name);
        ArgumentNullException.ThrowIfNull(faces);

        if (faces.Length == 0)
        {
            throw new ArgumentException("A web font family must have at least one face.", nameof(faces));
        }

        // The faces are copied so that later changes to the caller's array cannot replace faces
        // after they pass these checks.
        var localFaces = (WebFontFace[])faces.Clone();
        foreach (var face in localFaces)
        {
            ArgumentNullException.ThrowIfNull(face);

            var source = face.Source?.Trim();
            // Only a colon whose prefix is a valid scheme name marks an absolute URI:
            // "fonts/a:b.woff2" passes, "data:x" is rejected.
            var schemeSeparator = source?.IndexOf(':') ?? -1;
            if (string.IsNullOrEmpty(source)
                || source.StartsWith("//", StringComparison.Ordinal)
                || source.Any(char.IsControl)
                || source.Contains('\\')
                || schemeSeparator > 0 && Uri.CheckSchemeName(source[..schemeSeparator])
                || !Uri.TryCreate(source, UriKind.Relative, out _))
            {
                throw new ArgumentException("A web font source must be a relative URL.", nameof(faces));
            }

            // Weight must be within 1 to 1000. MaxWeight, when set, must lie between Weight and
            // 1000, so equal values pass.
            if (face.Weight is < 1 or > 1000 || face.MaxWeight is { } maxWeight && (maxWeight < face.Weight || maxWeight > 1000))
            {
                throw new ArgumentException("Web font weights must be ordered and between 1 and 1000.", nameof(faces));
            }

            // A cast such as (WebFontStyle)7 fails here.
            if (!Enum.IsDefined(face.Style))
            {
                throw new ArgumentException("Unknown web font style.", nameof(faces));
            }
        }

        // Faces keep each Source as given. The trim above only affects the checks.
        Name = name.Trim();
        Faces = Array.AsReadOnly(localFaces);
    }
}
