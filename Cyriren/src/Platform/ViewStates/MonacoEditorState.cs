/*
 * Holds a Monaco editor view's text, language, model URI and throttle and debounce intervals, and
 * compares two states field by field.
 */
namespace Cyriren.Platform.ViewStates;

internal class MonacoEditorState : BaseViewState<MonacoEditorState> {

	public override ViewStateComponent Component => ViewStateComponent.MonacoEditor;
	public int? Throttle { get; init; }
	public int? Debounce { get; init; }
	public string? Language { get; init; }
	public string? Value { get; init; }
	public string? Uri { get; init; }

	/// <summary>
	/// Strings compare ordinally, so a change in case counts as a difference; the nullable ints
	/// match when both are null or equal; the base comparison must also pass.
	/// </summary>
	protected override bool Equals(MonacoEditorState other) {
		return string.Equals(Value, other.Value, StringComparison.Ordinal)
			&& string.Equals(Language, other.Language, StringComparison.Ordinal)
			&& string.Equals(Uri, other.Uri, StringComparison.Ordinal)
			&& Throttle.Equals(other.Throttle)
			&& Debounce.Equals(other.Debounce)
			&& base.Equals(other);
	}
}
