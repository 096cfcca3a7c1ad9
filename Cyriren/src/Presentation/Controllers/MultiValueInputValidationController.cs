/*
 * Validates a MultiValueInput input by input and maps the element's result back onto its inputs.
 * Start adds a rule that validates each input and reports the indexes of failing ones.
 * ApplyValidationState, tracked on ValidationState, then gives those indexes the element's error
 * or warning, or gives it to the last input when no indexes are set.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

[Forward(typeof(MultiValueInput))]
internal class MultiValueInputValidationController : Controller<MultiValueInput>
{
    protected override void Start()
    {
        InvokeAndTrack(() => Element.ValidationState, ApplyValidationState);
        var rule = new ValidationRule((Entry entry) =>
        {
            if (Element.Readonly)
                return ValidationResult.Skip;
            // While the element is editable and below ValuesCountLimit, the last input is the
            // blank slot for a new value and is left out of the loop. For example, with a limit of
            // 3 and a 3-item value array, nothing is left out and all inputs are checked.
            var mutable = !Element.Readonly;
            if (Element.ValuesCountLimit > 0 && ((Element.GetValue() as Array)?.Length ?? 0) >= Element.ValuesCountLimit)
                mutable = false;
            List<int> invalidIndexes = new();
            string? invalidMessage = null;
            for (int i = 0; i < Element.Inputs.Count - (mutable ? 1 : 0); i++)
            {
                var input = Element.Inputs[i];
                input.Validate(InvalidVisualState.Instruction);
                if (!input.ValidationState.IsValid)
                {
                    invalidIndexes.Add(i);
                    // Only the first failing input's message is kept for the combined error.
                    invalidMessage ??= input.ValidationState.Message;
                }
            }
            // The skipped blank slot is set to Valid because it was not validated.
            if (mutable)
                Element.Inputs[Element.Inputs.Count - 1].ValidationState = ValidationResult.Valid;
            if (invalidIndexes.Count > 0)
            {
                return ValidationResult.Error(invalidIndexes.ToArray(), invalidMessage);
            }
            // When no input fails, the rule returns Skip, not Valid.
            return ValidationResult.Skip;
        }
        );
        Element.GetValidationRules()?.Add(rule);
    }


    private void ApplyValidationState()
    {
        for (int i = 0; i < Element.Inputs.Count; i++)
        {
            var entry = Element.Inputs[i];
            // A valid, non-warning state clears every input. Otherwise only the listed indexes get
            // the element's message, and an input that already has an error or warning keeps its
            // own.
            if (Element.ValidationState.IsValid && !Element.ValidationState.IsWarning)
                entry.ValidationState = ValidationResult.Valid;
            else if (Element.ValidationState.InvalidItemsIndexes?.Contains(i) == true)
            {
                if (!Element.ValidationState.IsValid && entry.ValidationState.IsValid)
                    entry.ValidationState = ValidationResult.Error(Element.ValidationState.Message);
                else if (Element.ValidationState.IsWarning && Element.ValidationState.IsWarning && !entry.ValidationState.IsWarning)
                    entry.ValidationState = ValidationResult.Warning(Element.ValidationState.Message);
            }
        }

        //if indexes is not specified - validation of the object as itself
        if (Element.ValidationState.InvalidItemsIndexes == null || Element.ValidationState.InvalidItemsIndexes.Length == 0)
        {
            // The whole-value result goes onto the last input. With no inputs there is nothing to
            // mark.
            var entry = Element.Inputs.LastOrDefault();
            if (entry == null)
                return;
            if (Element.ValidationState.IsValid && !Element.ValidationState.IsWarning)
                entry.ValidationState = ValidationResult.Valid;
            else if (!Element.ValidationState.IsValid && entry.ValidationState.IsValid)
                entry.ValidationState = ValidationResult.Error(Element.ValidationState.Message);
            else if (Element.ValidationState.IsWarning && Element.ValidationState.IsWarning && !entry.ValidationState.IsWarning)
                entry.ValidationState = ValidationResult.Warning(Element.ValidationState.Message);
        }
    }
}
