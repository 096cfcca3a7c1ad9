/*
 * A view's state: id, component, and style application, whole or per property.
 */
#nullable enable

namespace Cyriren.Platform.ViewStates;

internal interface IViewState
{
    ViewId Id { get; }
    ViewStateComponent Component { get; }
    
    void ApplyStyle(Style? style);
    void ApplyStyle(string styleProperty, object? value);
}
