using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Attachments loader variants for the session view state.
/// </summary>
[JsonConverter(typeof(JsonCustomEnumConverter<AttachmentsLoaderVariantState>))]
internal sealed class AttachmentsLoaderVariantState : CustomEnum<AttachmentsLoaderVariantState>
{
    /// <summary>
    /// The private constructor keeps the set of variants closed to the static fields below.
    /// </summary>
    private AttachmentsLoaderVariantState(string value, int id)
    {
        _value = value;
        // The id distinguishes variants alongside the serialized string; each static field below
        // uses its own id.
        _id = id;
    }

    /// <summary>
    /// Loader as dots, three small circles.
    /// </summary>
    public static readonly AttachmentsLoaderVariantState Dots = new("dots", 0);

    /// <summary>
    /// Loader as a circle.
    /// </summary>
    public static readonly AttachmentsLoaderVariantState Ring = new("ring", 1);
}
