/*
 * Tracks an element's children in two ways. AddChild and RemoveChild keep a set of direct
 * children. Start initializes that set, and FindChildren walks it breadth-first through nested
 * complex elements. RegisterChildrenCollection follows observable collections of elements instead.
 * It sets Parent on items as they arrive and clears it as they leave, and a per-collection set
 * remembers the current members.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements
{
    public abstract class ComplexElement : Element
    {
        internal ComplexElement()
        {
        }

        /// <summary>
        /// A HashSet, so adding one child twice keeps a single entry, and insertion order is not
        /// kept.
        /// </summary>
        private HashSet<Element> _children = new HashSet<Element>();

        /// <summary>
        /// Remembers the elements last seen in each registered collection; a Reset event carries no
        /// old items, so removals are found by comparing against this set.
        /// </summary>
        private Dictionary<IEnumerable, HashSet<Element>> _managedCollections = new Dictionary<IEnumerable, HashSet<Element>>();

        internal void RegisterChildrenCollection(INotifyCollectionChanged collection)
        {
            // A collection that is not an IEnumerable<Element> is ignored without error.
            if (!(collection is IEnumerable<Element>))
                return;

            // The handler is attached only on first registration, so registering the same
            // collection again re-parents its current items without subscribing twice.
            if (!_managedCollections.ContainsKey(collection as IEnumerable))
            {
                _managedCollections[(collection as IEnumerable)] = new HashSet<Element>();
                collection.CollectionChanged += OnChildrenCollectionChanged;
            }

            var internalCollection = _managedCollections[collection as IEnumerable];
            foreach (Element element in (IEnumerable) collection)
            {
                element.Parent = this;
                internalCollection.Add(element);
            }
        }


        private void OnChildrenCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The lookup is by sender, so only registered collections are handled; any other
            // sender throws KeyNotFoundException.
            var internalCollection = _managedCollections[sender as IEnumerable];

            // On Reset, untracked items are adopted and tracked items now missing are released.
            // For example, if {a, b} is tracked and the collection now holds [b, c], then c gets
            // this parent, while a is untracked and gets Parent null.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                HashSet<Element> removedElements = new HashSet<Element>(internalCollection);
                foreach (Element element in (IEnumerable<Element>) sender)
                {
                    if (!internalCollection.Contains(element))
                    {
                        element.Parent = this;
                        internalCollection.Add(element);
                    }
                    else
                    {
                        removedElements.Remove(element);
                    }
                }

                foreach (Element element in removedElements)
                {
                    internalCollection.Remove(element);
                    element.Parent = null;
                }

                return;
            }

            // Move changes only order, so membership and parents stay as they are.
            if (e.Action == NotifyCollectionChangedAction.Move)
                return;

            // Replace fills both NewItems and OldItems; new items are adopted first, then old ones
            // are released.
            if (e.NewItems != null)
                foreach (Element element in e.NewItems)
                {
                    internalCollection.Add(element);
                    element.Parent = this;
                }

            if (e.OldItems != null)
                foreach (Element element in e.OldItems)
                {
                    internalCollection.Remove(element);
                    element.Parent = null;
                }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void AddChild(Element child)
        {
            _children.Add(child);
            // A child added after this element has started is started at once; earlier children
            // wait for Start.
            if (Initialized)
                child.Start();
        }

        internal override void Start()
        {
            base.Start();
            // Only uninitialized children are started, so a second Start does not restart them;
            // ToList snapshots the set, so a child that adds siblings while starting does not
            // disturb the loop.
            foreach (var child in _children.Where(x => !x.Initialized).ToList())
            {
                child.Start();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void RemoveChild(Element child)
        {
            _children.Remove(child);
        }
        
        /// <summary>
        /// Returns a copy, so callers can add or remove children while iterating it.
        /// </summary>
        internal IEnumerable<Element> InnerElements => _children.ToArray();


        internal IEnumerable<T> FindChildren<T>() where T : IElement
        {
            // ToList runs the lazy walk immediately, so the result reflects the tree at call time.
            return this.CollectChildrenInternal<T>().ToList();
        }

        private IEnumerable<T> CollectChildrenInternal<T>() where T : IElement
        {
            // Breadth-first: direct children come first, then their children; a matching
            // ComplexElement is both yielded and descended into.
            Queue<IElement> elements = new Queue<IElement>(_children);
            while (elements.Count > 0)
            {
                var element = elements.Dequeue();
                if (element is T)
                {
                    yield return (T)element;
                }

                if (element is ComplexElement)
                {
                    foreach (var child in ((ComplexElement)element)._children)
                    {
                        elements.Enqueue(child);
                    }
                }
            }
        }
    }
}
