using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Describes html form view state.
/// </summary>
internal class HtmlFormState : BaseViewState<HtmlFormState>
{
    /// <summary>
    /// Shared static array used as the default for every instance; mutating it through one
    /// instance's ExpectedEventTypes alters the default for all.
    /// </summary>
    private static readonly ViewStateEventType[] _defaultExpectedEventTypes =
    [
        ViewStateEventType.InputValueChanged
    ];
    
    /// <inheritdoc/>
    public override ViewStateComponent Component => ViewStateComponent.HtmlForm;

    /// <summary>
    /// Gets html template embedded to iframe.
    /// </summary>
    [JsonPropertyName("html")]
    public string? Html { get; init; }

    /// <summary>
    /// Gets expected event types.
    /// </summary>
    [JsonRequired]
    public ViewStateEventType[] ExpectedEventTypes { get; set; } = _defaultExpectedEventTypes;
        
    /// <summary>
    /// Gets values of form inputs.
    /// </summary>
    [JsonPropertyName("inputValues")]
    public HtmlFormInputValue[] InputValues { get; init; } = Array.Empty<HtmlFormInputValue>();

    /// <inheritdoc/>
    protected override bool Equals(HtmlFormState other)
    {
        // ExpectedEventTypes is left out of equality, so changing only the expected events does
        // not make two states unequal.
        return string.Equals(Html, other.Html, StringComparison.Ordinal) &&
               InputValues.SequenceEqual(other.InputValues) &&
               base.Equals(other);
    }
}
