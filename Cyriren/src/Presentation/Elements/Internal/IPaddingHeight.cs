/*
 * Exposes the PaddingHeight of an element that supports vertical insets.
 */
namespace Cyriren.Presentation.Elements.Internal;

internal interface IPaddingHeight
{
    PaddingHeight PaddingHeight { get; }
}
