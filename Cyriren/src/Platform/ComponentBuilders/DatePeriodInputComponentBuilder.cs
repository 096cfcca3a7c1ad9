using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

// Runs after the general input builder, so the picker replaces the plain text field.
[RunsAfterTypes(typeof(InputComponentBuilder))]
class DatePeriodInputComponentBuilder : ComponentBuilder<DatePeriodInput>
{
	protected override BaseComponent BuildComponent()
	{
		// The validation message sits directly under the date range picker.
		var viewId = Element.BindedView.Id;
		var content = new BoxDecorator(viewId);
		content.AddContent(new DateRangePickerComponent(Element),
						   new ValidationMessageComponent(viewId, this.Element));
		return content;
	}

	/// <summary>
	/// An open-ended or empty period goes out as no range.
	/// </summary>
	internal class DateRangePickerComponent : BaseElementComponent<DatePeriodInput>
	{
		public DateRangePickerComponent(DatePeriodInput input) : base(input)
		{
		}

		protected override IViewState BuildViewState()
		{
			return new DateRangePickerState
			{
				Id = Id,
				Value = Element.Value.ToDateRange(),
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
