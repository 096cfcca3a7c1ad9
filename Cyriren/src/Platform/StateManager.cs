/*
 * Turns view-tree changes into deltas keyed by state id and pushes them through the delegate given
 * to Initialize. After the first GetFullState, view changes and removals queue ids and schedule
 * one flush after a yield, so bursts of changes go out together. HandleEvent instead holds back
 * flushes until its handler ends, then sends at once. A delta holds only states that differ from
 * the last ones sent and maps vanished state ids to null.
 */
using Cyriren.Messaging;
using Cyriren.Platform.ViewStates;
using Cyriren.Platform.ViewStates.Commands;
using Cyriren.Presentation.Elements;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Cyriren.Platform
{
    /// <summary>
    /// Минимизирует количество состояний представлений в процессе взаимодействия с пользователем.
    /// </summary>
    class StateManager : IStateManager
    {
        private readonly int _threadId;
        /// <summary>
        /// True while HandleEvent runs a handler.
        /// </summary>
        private bool _stopSendUpdates;
        /// <summary>
        /// Non-null while a deferred flush is scheduled, so repeated changes in the same turn
        /// schedule only one flush.
        /// </summary>
        private Task _collectUpdatesTimeout;

        #region Поля

        private readonly HashSet<int> _changedViews = new HashSet<int>();
        /// <summary>
        /// State ids that disappeared; the next delta maps each one that is still known to null,
        /// and ResetChanges then forgets them.
        /// </summary>
        private readonly List<int> _removedViews = new List<int>();
        private readonly Dictionary<int, IViewState> _statesMap = new Dictionary<int, IViewState>();
        private bool _firstTime = true;

        #region Параметры

        private Application Application { get; }
        private IViewManager ViewManager { get; }
        private IMessageBus MessageBus { get; }
        private Func<Dictionary<int, Object>, Task> UpdateState { get; set;}

        #endregion

        #endregion

        #region Конструктор

        public StateManager(Application application, IViewManager viewManager, IMessageBus messageBus)
        {
            ViewManager = viewManager;
            Application = application;
            MessageBus = messageBus;
            _threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
        }

        #endregion

        #region Методы

        public void Initialize(Func<Dictionary<int, Object>, Task> updateStateDelegate)
        {
            UpdateState = updateStateDelegate;
            Application.Start();
            var view = new View();

            ViewManager.Bind(view, Application, null);
        }
        public Dictionary<int, Object> GetFullState()
        {
            // Subscriptions are made once. Until the first call nothing is queued, and the full
            // state built below already includes earlier changes.
            if (_firstTime) {
                _firstTime = false;
                MessageBus.SubscribeOn<ViewChangedMessage>(OnViewChanged, true, SubscribtionCallingThread.Unspecified);
                ViewManager.ViewRemoved += OnViewRemoved;
            }

            return GetState(ViewManager.GetAllViews());
        }

        public void HandleEvent(ViewStateEvent @event)
        {
            _stopSendUpdates = true;
            try {
                View view = ViewManager.GetViewById(@event.Id);

                if (view != null) {
                    view.FireComponentEvent(@event);
                } else {
                    // No view has this id, so each listed encoder tries to decode it. A changed
                    // result means that encoder issued the id, and its source view gets the event;
                    // with no match the event is dropped.
                    for (int i = 0; i < IdEncoders.EventHandlerEncoders.Length; i++) {
                        ViewId eventHandlerViewId = IdEncoders.EventHandlerEncoders[i].Decode(@event.Id);
                        if ((int)eventHandlerViewId != (int)@event.Id) {
                            view = ViewManager.GetViewById(eventHandlerViewId);
                            if (view != null) {
                                view.FireComponentEvent(@event);
                                break;
                            }
                        }
                    }
                }

            }
            finally {
                // Runs even if the handler throws, and forces one immediate delta for everything
                // the handler changed.
                _stopSendUpdates = false;
                SendUpdates(true);
            }
        }

        private void OnViewChanged(ViewChangedMessage message)
        {
            _changedViews.Add(message.ViewId);
            SendUpdates(false);
        }
        private void SendUpdates(bool force)
        {
            // The queues and the state map are plain collections, so flushing is limited to the
            // constructing thread; the deferred flush after Task.Yield must resume on that thread,
            // or it throws.
            if (_threadId != System.Threading.Thread.CurrentThread.ManagedThreadId) {
                throw new Exception("Попытка изменить элементы в параллельном потоке, отличном отосновного потока");
            }

            if ((_changedViews.Count == 0 && _removedViews.Count == 0) || _stopSendUpdates) {
                return;
            }

            if (force) {
                // Views removed since they were queued come back null and are skipped. GetState
                // must run before ResetChanges, because it reads the removed-id list.
                Dictionary<int, Object> delta = GetState(_changedViews.Select(x => ViewManager.GetViewById((ViewId)x)).Where(x => x != null).ToArray());

                ResetChanges();

                if (delta.Count > 0) {
                    UpdateState(delta);
                }
            } else {
                if (_collectUpdatesTimeout != null) {
                    return;
                }
                _collectUpdatesTimeout = RunCollectUpdatesTimeout();
            }
        }

        private void ResetChanges()
        {
            _changedViews.Clear();
            for (int i = 0; i < _removedViews.Count; i++) {
                // Forgetting removed ids makes a state that later reuses one of them count as new,
                // so it is sent again.
                _statesMap.TryRemove(_removedViews[i]);
            }
            _removedViews.Clear();
        }

        private async Task RunCollectUpdatesTimeout()
        {
            // Yielding lets the rest of the current work queue more changes before one forced
            // flush sends them all.
            await Task.Yield();
            _collectUpdatesTimeout = null;
            SendUpdates(true);
        }

        private Dictionary<int, Object> GetState(IEnumerable<View> views)
        {
            Dictionary<int, Object> delta = new Dictionary<int, Object>();

            foreach (View view in views) {
                // Parentless views are built only when their id is 0, so detached views contribute
                // nothing.
                if ((int)view.Id == 0 || view.Parent != null) {
                    var states = view.BuildViewStates();

                    for (int j = 0; j < states.Count; j++) {
                        IViewState state = states[j];
                        if (IsStateChanged(state)) {
                            delta[(int)state.Id] = state;
                            _statesMap[(int)state.Id] = state;
                        }
                    }

                    // BuildViewStates has just recorded which of this view's state ids vanished
                    // since its previous build.
                    for (int j = 0; j < view.RemovedViewIds.Count; j++) {
                        _removedViews.Add((int)view.RemovedViewIds[j]);
                    }
                }
            }

            // Example: a view that last produced states 7 and -5 now produces only 7. Id -5 is
            // queued as removed, and since it was sent before, the delta maps -5 to null.
            for (int i = 0; i < _removedViews.Count; i++) {
                IViewState state = _statesMap.GetOrDefault(_removedViews[i]);
                if (state != null) {
                    delta[(int)state.Id] = null;
                }
            }

            return delta;
        }

        private bool IsStateChanged(IViewState state)
        {
            // A state id never sent, or sent and then forgotten, always counts as changed;
            // otherwise Equals decides.
            IViewState oldState = _statesMap.GetOrDefault((int)state.Id);
            if (oldState == null) {
                return true;
            }
            return !state.Equals(oldState);
        }

        private void OnViewRemoved(ViewId viewId)
        {
            // The removed view's own id is queued; it yields null in the delta only if a state was
            // sent under that id.
            _removedViews.Add((int)viewId);
            SendUpdates(false);
        }

        #endregion
    }
}
