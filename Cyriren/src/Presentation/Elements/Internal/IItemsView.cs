/*
 * Lets an element expose the items view it owns to code that checks for this interface.
 */
namespace Cyriren.Presentation.Elements.Internal {
    interface IItemsView {
        ItemsView ItemsView { get; }
    }
}
