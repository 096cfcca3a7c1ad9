using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

// Runs after the general input builder, so the picker replaces the plain text field.
[RunsAfterTypes(typeof(InputComponentBuilder))]
class DateInputComponentBuilder : ComponentBuilder<DateInput>
{
	protected override BaseComponent BuildComponent()
	{
		// The validation message sits directly under the date picker.
		var viewId = Element.BindedView.Id;
		var content = new BoxDecorator(viewId);
		content.AddContent(new DatePickerComponent(Element),
						   new ValidationMessageComponent(viewId, this.Element));
		return content;
	}

	/// <summary>
	/// The date goes out as local midnight; disabled periods become disabled date ranges.
	/// </summary>
	internal class DatePickerComponent : BaseElementComponent<DateInput>
	{
		public DatePickerComponent(DateInput input) : base(input)
		{
		}

		protected override IViewState BuildViewState()
		{
			return new DatePickerState
			{
				Id = Id,
				Value = Element.DateTime,
				Label = Element.Caption,
				Placeholder = Element.Placeholder,
				Disabled = Element.IsVisibleAndDisabled(),
				Readonly = Element.Readonly,
				Attention = !Element.ValidationState.IsValid,
				Autofocus = Element.Active,
				DisabledDates = Element.DisabledPeriods.ConvertToDisabledDates()
			};
		}
	}
}
