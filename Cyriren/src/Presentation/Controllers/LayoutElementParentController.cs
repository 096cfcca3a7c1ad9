/*
 * Makes the layout the Parent of every element in its grid cells and clears Parent when an element
 * leaves. _items holds one entry per cell, so an element placed in two cells appears twice and is
 * detached only when no cell still holds it. A Reset rebuilds the list and detaches only elements
 * no longer present; Unbind detaches all.
 */
namespace Cyriren.Presentation.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using Cyriren.Presentation.Elements;

    class LayoutElementParentController : ElementController<Layout>
    {
        List<Element> _items;

        protected override void Bind()
        {
            Track(Element.Grid.Cells, UpdateCellsElementsParent);
            // One entry per cell, duplicates included, so removal can count remaining occurrences.
            _items = new List<Element>(Element.Grid.Cells.Select(x => x.Element));
            _items.ForEach(x => x.Parent = Element);
        }

        protected override void Unbind()
        {
            _items.ForEach(x => x.Parent = null);
            _items = null;
            base.Unbind();
        }

        void UpdateCellsElementsParent(NotifyCollectionChangedEventArgs args)
        {
            if(args.Action == NotifyCollectionChangedAction.Reset)
            {
                var oldItems = _items;
                _items = new List<Element>(Element.Grid.Cells.Select(x => x.Element));
                _items.ForEach(x => x.Parent = Element);

                // Elements that are still in some cell keep this layout as parent.
                foreach(var item in oldItems)
                {
                    if (!_items.Any(x => x == item))
                        item.Parent = null;
                }

                return;
            }

            // Added cells are parented before removed ones are detached; an element that is still
            // remembered keeps this layout as parent.
            if(args.NewItems != null)
            {
                foreach (GridCell gridCell in args.NewItems)
                {
                    gridCell.Element.Parent = Element;
                    _items.Add(gridCell.Element);
                }
            }

            if (args.OldItems != null)
            {
                foreach (GridCell gridCell in args.OldItems)
                {
                    // List.Remove drops only one occurrence, so an element held by another cell
                    // stays parented.
                    _items.Remove(gridCell.Element);
                    if (!_items.Contains(gridCell.Element))
                        gridCell.Element.Parent = null;
                }
            }
        }
    }
}
