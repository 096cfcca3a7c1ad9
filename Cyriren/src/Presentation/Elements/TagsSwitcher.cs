using Cyriren.Presentation.Elements.Internal;
using System.Linq;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Набор тэгов для выбора ровно одного значения, как переключатель
/// </summary>
public class TagsSwitcher : Entry, ICaption
{
    internal sealed override bool IsContainer => true;

    internal BatchObservableCollection<Tag> Tags { get; } = new();

    public TagsSwitcher(string caption = null) 
        : base(caption)
    {
        AttachChildrenCollection(Tags);
        ValidationRules = new ValidationRulesList<TagsSwitcher>(this);
    }

    private IReadOnlyList<object> _items = Array.Empty<object>();

    public IReadOnlyList<object> Items 
    {
        get => _items;
        set
        {
            // Null is stored as an empty list, so Items is never null for readers.
            value ??= Array.Empty<object>();
            if (_items.SequenceEqual(value)) return;
            _items = value;
            FirePropertyChanged(nameof(Items));
            // Re-applies the current value against the new items; a value no longer among them
            // stays as it was.
            SetValue(Value);
        }
    }

    private Func<object, string> _getValueTextDelegate;

    public Func<object, string> GetValueTextDelegate 
    {
        get => _getValueTextDelegate;
        set => SetProperty(ref _getValueTextDelegate, value);
    }

    private Func<object, string> _getValueHintDelegate;

    public Func<object, string> GetValueHintDelegate
    {
        get => _getValueHintDelegate;
        set => SetProperty(ref _getValueHintDelegate, value);
    }

    /// <inheritdoc/>
    public new string Prompting
    {
        get => base.Prompting;
        set => base.Prompting = value;
    }

    /// <summary>
    /// Выбранное значение
    /// </summary>
    public new object Value
    {
        get => base.Value;
        set => base.Value = value;
    }

    private object _value;

    /// <inheritdoc/>
    internal override void SetValue(object value)
    {
        // A value that is not among Items, by object.Equals, is ignored; null clears the choice.
        if (value != null && !Items.Any(item => object.Equals(value, item)))
        {
            return;
        }
        if (object.Equals(_value, value))
        {
            return;
        }
        _value = value;
        FirePropertyChanged(nameof(Value));
    }

    /// <inheritdoc/>
    internal override object GetValue() => _value;

    public ValidationRulesList<TagsSwitcher> ValidationRules { get; }

    /// <inheritdoc/>
    internal override ValidationRulesList GetValidationRules() => ValidationRules;
}
