/*
 * Decides when an entry validates and shows its readonly and prompting states. Validation on value
 * changes stays off until one of these happens: the user leaves the field once, the text changes
 * in OnChanging mode, the state is already invalid or a warning, or the element is not an IInput.
 * Once on, _validateOnChanged stays on. Readonly maps to VisibleDisabled, and a non-blank
 * Prompting validates at once.
 */
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements.Controllers
{
    internal sealed class EntryController : Controller<Entry>
    {
        private bool _wasActive;
        private bool _validateOnChanged;

        protected override void Start()
        {
            InvokeAndTrack(() => Element.Readonly, UpdateReadonlyState);

            // The added rule reports a prompting result while Prompting is non-blank and otherwise
            // skips, leaving the other rules to decide.
            Element.GetValidationRules()?.Add(new ValidationRule(x => !x.Prompting.IsNullOrWhiteSpace() ? ValidationResult.Prompting(x.Prompting) : ValidationResult.Skip));

            InvokeAndTrack(() => Element.Prompting, ValidateOnPrompting);

            if (Element is IActive input)
            {
                Track(() => input.Active, ValidateOnLeave);

                // Called once so an input that starts out active already has _wasActive set.
                ValidateOnLeave();
            }

            Track(() => Element.Value, Validate);
            Track(() => Element.ValidationState, UpdateFlag);
            
            if (Element is IText textInput)
                Track(() => textInput.Text, ValidateOnChanging);
            
            UpdateFlag();
        }

        private void ValidateOnLeave()
        {
            if (Element is not IActive input)
                return;

            if (input.Active)
            {
                _wasActive = true;

                return;
            }

            // Losing focus counts only after the input was active, so an untouched input shows no
            // errors; focusing, typing and then leaving sets the flag and validates.
            if (!_wasActive)
                return;

            if (input.Active)
                return;

            _validateOnChanged = true;

            Validate();
        }

        private void ValidateOnChanging()
        {
            if (Element.ValidationMode != ValidationMode.OnChanging)
                return;

            _validateOnChanged = true;

            Validate();
        }

        private void UpdateFlag()
        {
            if (_validateOnChanged)
                return;

            _validateOnChanged = !Element.ValidationState.IsValid || Element.ValidationState.IsWarning || Element is not IInput;
        }

        private void Validate()
        {
            if (!_validateOnChanged)
                return;

            Element.Validate(InvalidVisualState.Instruction);
        }

        private void ValidateOnPrompting()
        {
            if (!Element.Prompting.IsNullOrWhiteSpace())
                Element.Validate(InvalidVisualState.Instruction);
        }

        private void UpdateReadonlyState()
        {
            Element.SetVisibility(Element.Readonly ? Visibility.VisibleDisabled : Visibility.Visible, "readonly");
        }
    }
}
