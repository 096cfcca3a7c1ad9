/*
 * Builds a QRCodeComponent for a QRCodeView element, with no extra wrapping.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class QRCodeComponentBuilder : ComponentBuilder<QRCodeView>
{
	protected override BaseComponent BuildComponent()
	{
		return new QRCodeComponent(Element);
	}
}
