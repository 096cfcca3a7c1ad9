using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class CodeEditorComponentBuilder : ComponentBuilder<CodeEditor>
{
	protected override BaseComponent BuildComponent()
	{
		return new CodeEditorComponent(Element);
	}
}
