/*
 * Typed wrapper over TagsSelector: its Items and Value getters cast each stored object to MODEL
 * and build a new immutable list on every read. The setters hand the list to the base through an
 * object cast, which relies on IReadOnlyList covariance and so applies when MODEL is a reference
 * type. Text and description delegates are wrapped into object-typed delegates on the base.
 */
using System.Collections.Immutable;
using System.Linq;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Набор тэгов для выбора одного или нескольких элментов, без использования чек-боксов
/// </summary>
/// <typeparam name="MODEL">Тип объектов</typeparam>
public class TagsSelector<MODEL> : TagsSelector
{
    /// <inheritdoc cref="TagsSelector(string)"/>
    public TagsSelector(string caption = null)
        : base(caption)
    {
        // Replaces the base rule list for validation, since GetValidationRules returns this typed
        // instance.
        ValidationRules = new ValidationRulesList<TagsSelector<MODEL>>(this);
    }

    /// <inheritdoc/>
    public new IReadOnlyList<MODEL> Items
    {
        get => base.Items.Select(x => (MODEL)x).ToImmutableList();
        set => base.Items = (IReadOnlyList<object>)(object)value;
    }

    /// <inheritdoc/>
    public new IReadOnlyList<MODEL> Value 
    { 
        get => base.Value.Select(x => (MODEL) x).ToImmutableList();
        set => base.Value = (IReadOnlyList<object>)(object)value;
    }

    /// <inheritdoc/>
    internal override void SetValue(object value)
    {
        var list = value as IReadOnlyList<object>;
        if (list is not null)
        {
            // Drops elements that are not MODEL, nulls included, before the base check; for
            // example, [m1, "x"] becomes [m1].
            if (list.Any(x => x is not MODEL))
            {
                list = list.Where(x => x is MODEL).ToArray();
            }
        }
        base.SetValue(list);
    }

    private Func<MODEL, string> _getValueTextDelegate;

    public Func<MODEL, string> GetValueTextDelegate 
    { 
        get => _getValueTextDelegate;
        set
        {
            if (_getValueTextDelegate == value) return;
            _getValueTextDelegate = value;
            // The wrapper reads the field at call time and casts each object to MODEL; assigning
            // null clears the base delegate too.
            base.GetValueTextDelegate = value is null ? null : x => _getValueTextDelegate((MODEL)x);
        }
    }

    private Func<MODEL, string> _getValueDescriptionDelegate;

    /// <summary>
    /// Метод, формирующий подсказку для функционального элемента
    /// </summary>
    public Func<MODEL, string> GetValueDescriptionDelegate
    {
        get => _getValueDescriptionDelegate;
        set
        {
            if (_getValueDescriptionDelegate == value) return;
            _getValueDescriptionDelegate = value;
            base.GetValueDescriptionDelegate = value is null ? null : x => _getValueDescriptionDelegate((MODEL)x);
        }
    }


    public new ValidationRulesList<TagsSelector<MODEL>> ValidationRules { get; }

    /// <inheritdoc/>
    internal override ValidationRulesList GetValidationRules() => ValidationRules;
}
