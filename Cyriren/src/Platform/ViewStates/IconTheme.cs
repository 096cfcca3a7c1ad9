namespace Cyriren.Platform.ViewStates
{
    /// <summary>
    /// Has no settings yet, but is a record like the other themes, so it can be extended the same
    /// way.
    /// </summary>
    internal record IconTheme
    {
    }
}
