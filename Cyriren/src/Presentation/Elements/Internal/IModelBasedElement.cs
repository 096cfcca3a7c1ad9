/*
 * Model-based element with its instance, initialize and setup steps, and a deletion signal.
 */
namespace Cyriren.Presentation.Elements.Internal;

interface IModelBasedElement : IElement
{
    ModelBasedElement Instance { get; }

    void Initialize();
    void Setup();
    void FireDeleted();
}
