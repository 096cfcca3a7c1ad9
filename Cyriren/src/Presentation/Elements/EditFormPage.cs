namespace Cyriren.Presentation.Elements;

/// <summary>
/// A form page that creates or updates a model: Save, Delete and Cancel buttons in the footer,
/// the delegates they run, and how the form was completed.
/// </summary>
public abstract class EditFormPage : FormPage, Internal.IValidatableForm
{
    private object _model;
    private EditMode _editMode;
    private EditFormCompletionState _completionState;
    private EditFormPage _parentPage;
    private Func<Task> _saveDelegate;
    private Func<Task> _deleteDelegate;
    private Func<Task> _cancelDelegate;

    protected EditFormPage()
    {
        SaveButton = new Button("Сохранить", ButtonStyle.PrimaryFilled);
        DeleteButton = new Button("Удалить", ButtonStyle.Danger);
        CancelButton = new Button("Отмена");

        // Cancel runs the cancel delegate and closes the page; the controller sets the delegate
        // so that the form reports Cancelled.
        CancelButton.AsyncActionDelegate = async () =>
        {
            if (CancelDelegate != null)
            {
                await CancelDelegate();
            }

            Navigation.Close();
        };

        FooterActionPanel.InternalButtons.Add(SaveButton);
        FooterActionPanel.InternalButtons.Add(DeleteButton);
        FooterActionPanel.InternalButtons.Add(CancelButton);
    }

    public Button SaveButton { get; }

    public Button DeleteButton { get; }

    public Button CancelButton { get; }

    public object Model
    {
        get => _model;
        set
        {
            // An equal but distinct instance (the saved values) still replaces the model.
            if (ReferenceEquals(value, _model))
                return;

            _model = value;
            FirePropertyChanged();
        }
    }

    public EditMode EditMode
    {
        get => _editMode;
        set => SetProperty(ref _editMode, value);
    }

    public EditFormCompletionState CompletionState
    {
        get => _completionState;
        internal set => SetProperty(ref _completionState, value);
    }

    /// <summary>
    /// The edit form this form was opened from; closing it closes this form too.
    /// </summary>
    public EditFormPage ParentPage
    {
        get => _parentPage;
        set => SetProperty(ref _parentPage, value);
    }

    public Func<Task> SaveDelegate
    {
        get => _saveDelegate;
        set => SetProperty(ref _saveDelegate, value);
    }

    public Func<Task> DeleteDelegate
    {
        get => _deleteDelegate;
        set => SetProperty(ref _deleteDelegate, value);
    }

    public Func<Task> CancelDelegate
    {
        get => _cancelDelegate;
        set => SetProperty(ref _cancelDelegate, value);
    }

    /// <summary>
    /// Writes the values of the form into Model before it is saved; the default writes nothing.
    /// </summary>
    public virtual void UpdateModel()
    {
    }
}
