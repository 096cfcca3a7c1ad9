namespace Cyriren.Presentation.Elements;

/// <summary>
/// Enables or disables confirmation before the application page is closed.
/// </summary>
public interface IAppCloseConfirmationManager
{
    /// <summary>
    /// rule keys the setting, and enabled turns it on or off.
    /// </summary>
    void SetEnabled(string rule, bool enabled);
}
