using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

internal class QRCodeComponent : BaseElementComponent<QRCodeView>
{
    public QRCodeComponent(QRCodeView qrCode) : base(qrCode)
    {
    }

    protected override IViewState BuildViewState()
    {
        return new QRCodeState
        {
            Id = Id,
            Value = Element.Value,
            Size = Element.Size,
            Border = Element.Border,
            BorderSize = Element.BorderSize
        };
    }
}
