/*
 * Wraps an Input element in a box view whose content is a text field followed by its validation
 * message, so both render inside one box.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;
using System.Collections.Generic;

namespace Cyriren.Platform.Components
{
    internal class InputComponent : BaseContentComponent
    {
        /// <summary>
        /// The box id is the input's view id passed through IdEncoders.Box, while the validation
        /// message receives the raw view id.
        /// </summary>
        public InputComponent(Input input) : base(IdEncoders.Box.Encode(GetViewId(input)))
        {
            var inputId = GetViewId(input);
            AddContent(new BaseComponent[]
            {
                new TextFieldComponent(input),
                new ValidationMessageComponent(inputId, input)
            });
        }

        protected override IViewState BuildViewState(List<ViewId> content)
        {
            return new BoxState
            {
                Id = Id,
                Content = content
            };
        }
    }
}
