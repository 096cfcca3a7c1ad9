/*
 * Tracks one model object for an owning element and follows it through ModelManager. An update
 * notification replaces Model with the new instance, and a delete notification raises Deleted.
 * Each assignment to Model drops the previous subscriptions, subscribes again for the new value
 * and then raises a change notification.
 */
using System;
using Cyriren.Messaging;

namespace Cyriren.Presentation.Elements.Internal;

internal sealed class ModelBasedElement : BaseNotifyPropertyChanged
{
    private readonly Element _owner;
    private object _model;
    private ISubscribtionToken _updateToken;
    private ISubscribtionToken _deleteToken;

    public ModelBasedElement(Element owner, object model, bool allowNull = false)
    {
        AllowNull = allowNull;
        _owner = owner;
        _model = model;
        SubcribeOnModelUpdated();
    }

    void SubcribeOnModelUpdated()
    {
        // Runs before subscribing again so that swapping the model leaves no handlers registered
        // for the old instance. A null model ends with no new subscriptions.
        Unsubscribe();

        if (_model == null) return;
        _updateToken = ModelManager.SubscribeOnUpdate(_model, ModelUpdated);
        _deleteToken = ModelManager.SubscribeOnDelete(_model, ModelDeleted);
    }
    void ModelUpdated(object oldModel, object newModel)
    {
        Model = newModel;
    }
    void ModelDeleted(object model)
    {
        Deleted?.Invoke();
    }
    public bool AllowNull { get; private set; }

    public object Model 
    {
        get => _model;
        set
        {
            if (!AllowNull && value == null) throw new ArgumentNullException(nameof(Model));
            _model = value;
            SubcribeOnModelUpdated();
            FirePropertyChanged(nameof(Model));
        }
    }
    public event Action Deleted;

    public void Unsubscribe()
    {
        if(_updateToken!=null) ModelManager.Unsubscribe(_updateToken);
        if (_deleteToken != null) ModelManager.Unsubscribe(_deleteToken);
    }
}
