using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

class CheckboxComponentBuilder : ComponentBuilder<Checkbox>
{
	protected override BaseComponent BuildComponent()
	{
		return new CheckboxComponent(Element);
	}

	/// <summary>
	/// The caption is the checkbox label, and the validation message goes out with the state.
	/// </summary>
	internal class CheckboxComponent : BaseElementComponent<Checkbox>
	{
		public CheckboxComponent(Checkbox checkbox) : base(checkbox)
		{
		}

		protected override IViewState BuildViewState()
		{
			return new CheckboxState
			{
				Id = Id,
				Label = Element.Caption,
				Description = Element.Description,
				Checked = Element.Value,
				Disabled = Element.Readonly || Element.IsVisibleAndDisabled(),
				Message = Element.GetMessageVariant()
			};
		}
	}
}
