namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Transfer kind that simulates uploads, with an optional delay.
/// </summary>
internal sealed class FakeAttachmentTransfer : AttachmentTransfer
{
    public override string Type => "HttpMock";
    public int? Delay { get; init; }

    public override int GetHashCode()
    {
        return HashCode.Combine(Type, Delay);
    }

    /// <summary>
    /// Only Delay is compared, because Type is constant for this class.
    /// </summary>
    public override bool Equals(object obj)
    {
        return obj is FakeAttachmentTransfer other && Nullable.Equals(Delay, other.Delay);
    }
}
