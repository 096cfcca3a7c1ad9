/*
 * Keeps one collection observer attached to whatever collection a getter returns from an owner
 * object, passing the supplied handler to each observer it creates. The constructor observes the
 * initial collection, then listens to the owner's PropertyChanged so that each notification
 * re-reads the getter and replaces the observer. Unbind detaches both the collection observer and
 * the owner subscription.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Cyriren.Presentation
{
    internal class DataSourceObserver
    {
        private INotifyPropertyChanged _observableObject;
        /// <summary>
        /// Re-invoked on every owner notification and may return null.
        /// </summary>
        private Func<INotifyCollectionChanged> _getDataSource;
        private PropertyChangedEventHandler _eventHandler;

        // Observer of the data source as returned from a call to _getDataSource
        private CollectionObserver _currentObserver;

        public DataSourceObserver(
            INotifyPropertyChanged observableObject,
            Func<INotifyCollectionChanged> getDataSource,
            PropertyChangedEventHandler eventHandler)
        {
            _observableObject = observableObject;
            _getDataSource = getDataSource;
            _eventHandler = eventHandler;

            INotifyCollectionChanged dataSource = _getDataSource.Invoke();
            if (dataSource != null)
            {
                _currentObserver = new CollectionObserver(dataSource, _eventHandler);
            }

            // By monitoring the data source owner we can track if new collections become available
            Bind();
        }

        private void Bind()
        {
            // Track changes
            _observableObject.PropertyChanged += OnDataSourceOwnerPropertyChanged;
        }

        /// <summary>
        /// Any property name triggers this, not only the one holding the collection.
        /// </summary>
        private void OnDataSourceOwnerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            INotifyCollectionChanged dataSource = _getDataSource.Invoke();

            // Cases: null/none returns here; null/existing unbinds and returns below;
            // collection/existing unbinds then re-observes; collection/none skips straight to
            // observing.
            if (dataSource == null && _currentObserver == null)
            {
                // No change
                return;
            }
            else if (dataSource == null || _currentObserver != null)
            {
                // Release the observer of the previous collection
                _currentObserver.Unbind();
                _currentObserver = null;
            }

            // An actual Collection was added
            if (dataSource == null)
            {
                return;
            }

            // A new observer is made even when the getter returns the same instance as before.
            _currentObserver = new CollectionObserver(dataSource, _eventHandler);
        }

        public void Unbind()
        {
            if (_currentObserver != null)
            {
                _currentObserver.Unbind();
                _currentObserver = null;
            }

            // Calling Unbind again does nothing further, since the observer is already null.
            _observableObject.PropertyChanged -= OnDataSourceOwnerPropertyChanged;
        }
    }
}
