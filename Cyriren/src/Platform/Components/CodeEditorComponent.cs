/*
 * Builds the Monaco editor view state for a CodeEditor element, copying its Id and text and always
 * setting the language to C#.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

internal class CodeEditorComponent : BaseElementComponent<CodeEditor> {
    public CodeEditorComponent(CodeEditor codeEditor) : base(codeEditor) {
    }

    protected override IViewState BuildViewState() {
        // A null Value becomes an empty string, so the state never carries null text, and
        // Throttle, Debounce and Uri stay unset.
        return new MonacoEditorState {
            Id = Id,
            Value = Element.Value ?? string.Empty,
            Language = "csharp"
        };
    }
}
