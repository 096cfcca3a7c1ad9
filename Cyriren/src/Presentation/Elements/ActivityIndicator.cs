namespace Cyriren.Presentation.Elements;

/// <summary>
/// Loading indicator of an element: StartLoad turns it on and StopLoad turns it off. InProgress
/// tells that a load runs, Active that the indicator is shown; both change together.
/// </summary>
public sealed class ActivityIndicator : Element
{
    private bool _inProgress;
    private bool _active;

    public ActivityIndicator()
    {
    }

    public bool InProgress
    {
        get => _inProgress;
        private set => SetProperty(ref _inProgress, value);
    }

    public bool Active
    {
        get => _active;
        private set => SetProperty(ref _active, value);
    }

    public void StartLoad()
    {
        InProgress = true;
        Active = true;
    }

    public void StopLoad()
    {
        InProgress = false;
        Active = false;
    }
}
