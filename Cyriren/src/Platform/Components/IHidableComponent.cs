/*
 * Lets a component report whether it is currently hidden.
 */
namespace Cyriren.Platform.Components;

internal interface IHidableComponent
{
    bool Hidden { get; }
}
