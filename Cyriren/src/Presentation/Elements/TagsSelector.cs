/*
 * Keeps a list of candidate objects in Items and a selected subset in Value, and accepts a new
 * selection only when every element of it is found in Items. Changing Items passes the current
 * selection back through SetValue, so it is checked against the new candidates. Comparisons of
 * both lists use element-wise default equality, so order matters. Tags is attached as the child
 * collection.
 */
using Cyriren.Presentation.Elements.Internal;
using System.Linq;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Набор тэгов для выбора одного или нескольких элментов, без использования чек-боксов
/// </summary>
public class TagsSelector : Entry, ICaption
{
    internal sealed override bool IsContainer => true;

    internal BatchObservableCollection<Tag> Tags { get; } = new();

    public TagsSelector(string caption = null) 
        : base(caption)
    {
        AttachChildrenCollection(Tags);
        ValidationRules = new ValidationRulesList<TagsSelector>(this);
    }

    private IReadOnlyList<object> _items = Array.Empty<object>();

    public IReadOnlyList<object> Items 
    {
        get => _items;
        set
        {
            value ??= Array.Empty<object>();
            // Order-sensitive comparison: replacing [a, b] with [b, a] still counts as a change.
            if (_items.SequenceEqual(value)) return;
            _items = value;
            FirePropertyChanged(nameof(Items));
            // Raises a Value change only if every selected item appears in the new Items.
            SetValue(Value);
        }
    }

    private Func<object, string> _getValueTextDelegate;

    public Func<object, string> GetValueTextDelegate 
    {
        get => _getValueTextDelegate;
        set => SetProperty(ref _getValueTextDelegate, value);
    }

    private Func<object, string> _getValueDescriptionDelegate;

    public Func<object, string> GetValueDescriptionDelegate
    {
        get => _getValueDescriptionDelegate;
        set => SetProperty(ref _getValueDescriptionDelegate, value);
    }

    /// <inheritdoc/>
    public new string Prompting
    {
        get => base.Prompting;
        set => base.Prompting = value;
    }

    /// <summary>
    /// Выбранные значения
    /// </summary>
    public new IReadOnlyList<object> Value
    {
        get => (IReadOnlyList<object>)base.Value;
        set => base.Value = value;
    }

    private IReadOnlyList<object> _value = Array.Empty<object>();

    /// <inheritdoc/>
    internal override void SetValue(object value)
    {
        var list = (value as IReadOnlyList<object>) ?? Array.Empty<object>();
        // Rejects the whole list if any element has no equal in Items; an empty or non-list value
        // always passes and clears the selection.
        if(list.Any(x => !Items.Any(item => object.Equals(x, item)))) 
        {
            return;
        }
        _value = list;
        FirePropertyChanged(nameof(Value));
    }

    /// <inheritdoc/>
    internal override object GetValue() => _value;

    /// <inheritdoc/>
    internal override bool IsValueEquals(object oldValue, object newValue)
    {
        // Null and non-list values count as empty, so null and an empty list are equal.
        var oldList = oldValue as IReadOnlyList<object> ?? Array.Empty<object>();
        var newList = newValue as IReadOnlyList<object> ?? Array.Empty<object>();

        return oldList.SequenceEqual(newList);
    }

    
    public ValidationRulesList<TagsSelector> ValidationRules { get; }

    /// <inheritdoc/>
    internal override ValidationRulesList GetValidationRules() => ValidationRules;
}
