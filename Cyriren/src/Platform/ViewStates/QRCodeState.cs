namespace Cyriren.Platform.ViewStates;

/// <summary>
/// QR code view with an optional size and an optional border.
/// </summary>
internal class QRCodeState : BaseViewState<QRCodeState>
{
    public override ViewStateComponent Component => ViewStateComponent.QRCode;

    public string? Value { get; set; }

    public int? Size { get; set; }

    public bool Border { get; set; }

    public int? BorderSize { get; set; }

    /// <summary>
    /// Size and BorderSize are nullable; null differs from 0.
    /// </summary>
    protected override bool Equals(QRCodeState other)
    {
        return
            string.Equals(Value, other.Value) &&
            Size.Equals(other.Size) &&
            Border.Equals(other.Border) &&
            BorderSize.Equals(other.BorderSize) &&
            base.Equals(other);
    }
}
