/*
 * Represents one node of the view tree, numbered from a static counter at construction. When a
 * component is attached, BuildViewStates collects the component's states and records which state
 * ids vanished since the previous build, which StateManager turns into removals.
 * FireComponentEvent relays client events to subscribers.
 */
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;
using Cyriren.Platform.ViewStates.Commands;
using Cyriren.Presentation.Elements;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cyriren.Platform
{
    internal sealed class View
    {
        /// <summary>
        /// Shared by all views, so the first View ever created gets id 0 and each later one the
        /// next number.
        /// </summary>
        static int _counter;

        private readonly ViewId _id;

        #region Поля

        public HashSet<ViewId> CurrentViewIds { get; private set; } = new HashSet<ViewId>();
        public List<ViewId> RemovedViewIds { get; } = new List<ViewId>();

        #endregion

        #region Свойства

        public View()
        {
            _id = (ViewId)_counter++;
            Children = new List<View>();
        }

        public ViewId Id { get { return _id; } }

        public View Parent { get; set; }

        public BaseComponent Component { get; set; }

        public ViewId HierrachyId => Component == null ? Id : Component.Id;

        public List<View> Children { get; set; }
        #endregion

        public List<IViewState> BuildViewStates()
        {
            var states = new List<IViewState>();
            if (Component != null) states.AddRange(Component.CollectViewStates().ToList());
            var prevIds = CurrentViewIds;
            // Example: previous ids {3, -1} and new states {3} leave RemovedViewIds as [-1]. A
            // second call with no change empties it, so it must be read after each build.
            CurrentViewIds = new HashSet<ViewId>(states.Select(x => x.Id));
            // The old set is no longer CurrentViewIds, so trimming it in place does not touch the
            // new set.
            prevIds.ExceptWith(CurrentViewIds);
            RemovedViewIds.Clear();
            RemovedViewIds.AddRange(prevIds);
            return states;
        }

        public Element Element { get; set; }

        public event Action<ViewStateEvent> ViewStateEvent;

        #region Методы

        public void FireComponentEvent(ViewStateEvent @event)
        {
            ViewStateEvent?.Invoke(@event);
        }
        #endregion

        public bool HavingViewState {
            get {
                if (Component == null) {
                    return false;
                }
                if (BaseComponent.IsHiddenComponent(Component)) {
                    return false;
                }

                return true;
            }
        }

        public override string ToString()
        {
            if (Element == null) {
                return $"unbinded ({Id})";
            }
            return $"({Element?.GetType()}) ({Element?.Key})";
        }
    }
}
