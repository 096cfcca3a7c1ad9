/*
 * Lists the code languages an editor can use; only C# so far.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Platform.Components;

namespace Cyriren.Presentation.Elements;

public enum CodeLanguage {
    CSharp,
}
