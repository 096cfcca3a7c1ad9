/*
 * Wraps a model object for an owning element and keeps it in step with the model manager. Each
 * time the model is set, the old subscriptions are dropped and new update and delete subscriptions
 * are taken for the new object. An update notice replaces Model with the new object, which
 * resubscribes and raises a Model change. A delete notice raises Deleted. The Model setter refuses
 * null unless AllowNull was passed to the constructor.
 */
using System;

using Cyriren.MessageBus;

namespace Cyriren.Presentation.Elements
{
  class ModelElement : BaseNotifyPropertyChanged
  {
    public event Action Deleted;

    private ISubscribtionToken _updateToken;
    private ISubscribtionToken _deleteToken;
    private readonly Element _owner;

    public ModelElement(Element owner, object model, bool allowNull = false)
    {
      AllowNull = allowNull;

      _owner = owner;
      _model = model;

      SubcribeOnModelUpdated();
    }

    private void SubcribeOnModelUpdated()
    {
      // Dropping the old subscriptions first keeps the element from reacting to notices about a
      // model it no longer holds.
      Unsubscribe();

      // A null model has nothing to watch, so no tokens are taken.
      if (_model == null)
      {
        return;
      }

      _updateToken = ModelManager.SubscribeOnUpdate(_model, ModelUpdated);

      _deleteToken = ModelManager.SubscribeOnDelete(_model, ModelDeleted);
    }

    /// <summary>
    /// Goes through the Model setter, so the subscriptions move to the new object and a Model
    /// change is raised.
    /// </summary>
    private void ModelUpdated(object oldModel, object newModel)
    {
      Model = newModel;
    }

    private void ModelDeleted(object model)
    {
      Deleted?.Invoke();
    }

    public bool AllowNull { get; private set; }

    private object _model;
    public object Model
    {
      get { return _model; }
      set
      {
        // Example: built with allowNull false, setting Model to null throws ArgumentNullException
        // before any state changes.
        if (!AllowNull && value == null)
        {
          throw new ArgumentNullException("Model");
        }

        _model = value;

        SubcribeOnModelUpdated();

        FirePropertyChanged("Model");
      }
    }

    /// <summary>
    /// Each token is checked for null because a null model never created one.
    /// </summary>
    public void Unsubscribe()
    {
      if (_updateToken != null)
      {
        ModelManager.Unsubscribe(_updateToken);
      }

      if (_deleteToken != null)
      {
        ModelManager.Unsubscribe(_deleteToken);
      }
    }
  }
}
