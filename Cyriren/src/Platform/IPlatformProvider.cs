/*
 * Contract for handling one view state event at a time.
 */
#nullable enable

using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform;

internal interface IPlatformProvider
{
    void HandleViewStateEvent(ViewStateEvent @event);
}
