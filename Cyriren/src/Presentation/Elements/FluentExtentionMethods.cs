/*
 * Chainable configuration helpers for entries, text inputs, buttons and form pages; each sets one
 * thing on the control and returns it, so calls can be strung together.
 */
using System;

namespace Cyriren.Presentation.Elements;

public static class FluentExtentionMethods
{
    public static T OnChange<T>(this T control, Action<T> handler) where T : Entry
    {
        // Listens only for changes to Value; other property changes are ignored.
        control.PropertyChanged += (sender, args) =>
        {
            if (args.PropertyName == nameof(Entry.Value))
            {
                handler?.Invoke(control);
            }
        };
        // Called once right away, so the handler also sees the initial value.
        handler?.Invoke(control);

        return control;
    }

    public static T RequiredField<T>(this T control, string errorMessage = null) where T : Entry
    {
        // Adds the rule built by RequiredAttribute, with an optional custom message, to the
        // entry's validation rules.
        control.GetValidationRules().Add(new RequiredAttribute(errorMessage).ValidationRule);

        return control;
    }

    public static T MaxLength<T>(this T control, int length) where T : TextInput
    {
        control.MaxLength = length;

        return control;
    }

    public static T OnPress<T>(this T self, Action handler) where T : Button
    {
        self.ActionDelegate = handler;

        return self;
    }

    public static T OnPressShowForm<T>(this T self, Func<ActionForm> createFormDelegate) where T : ShowActionFormButton
    {
        self.CreateActionFormDelegate = createFormDelegate;

        return self;
    }

    public static T SetPrompting<T>(this T control, string promptingMessage) where T : Entry
    {
        control.Prompting = promptingMessage;

        return control;
    }

    public static T OnValidate<T>(this T self, Action handler) where T : FormPage
    {
        self.PropertyChanged += (sender, args) =>
        {
            // Runs the handler whenever the page's Invalid flag changes.
            if (args.PropertyName == nameof(FormPage.Invalid))
            {
                handler?.Invoke();
            }
        };

        // Also called right away, so the handler sees the current validity.
        handler?.Invoke();

        return self;
    }
}
