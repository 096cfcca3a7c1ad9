/*
 * Delegate for handlers that receive a batch of collection changes in one event.
 */
namespace Cyriren.Presentation.Elements;

public delegate void BatchChangesEventHandler(object sender, BatchNotifyCollectionChangedEventArgs e);
