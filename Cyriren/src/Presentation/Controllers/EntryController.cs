/*
 * Decides when an entry validates. Validation stays off until the user leaves a previously active
 * input, the text changes under OnChanging mode, or the state is already invalid or warned. From
 * then on, each value change calls Validate. Scheduled validation is debounced by 100 ms and only
 * one runs at a time.
 */
namespace Cyriren.Presentation.Controllers
{
	using System;
	using System.Threading.Tasks;
	using Presentation.Elements;
	using Presentation.Elements.Internal;

	internal class EntryController : ElementController<Entry>
	{
		/// <summary>
		/// Records that the input has been active, so losing focus before any activity triggers
		/// nothing.
		/// </summary>
		bool _wasActive;

		/// <summary>
		/// Once set, never cleared, so validation keeps following every value change.
		/// </summary>
		bool _validateOnChanged;
		bool _validateScheduled;

		protected override void Bind()
		{
			if(Element is Input)
			{
				Track(() => (Element as Input).Active, ValidateOnLeave);
				ValidateOnLeave();
			}

			Track(() => Element.Value, Validate);

			Track(() => Element.ValidationState, UpdateFlag);

			if(Element is IText)
			{
				var input = Element as IText;
				Track(() => input.Text, ValidateOnChanging);
			}

			UpdateFlag();
		}

		void ValidateOnLeave()
		{
			if ((Element as Input).Active)
			{
				_wasActive = true;
				return;
			}

			if (!_wasActive)
			{
				return;
			}

			ScheduleValidate();
		}

		async void ValidateOnChanging()
		{
			if(Element.ValidationMode != ValidationMode.OnChanging)
			{
				return;
			}

			if (_validateScheduled)
			{
				return;
			}

			_validateScheduled = true;

			await Task.Delay(100);

			_validateScheduled = false;

			_validateOnChanged = true;

			Validate();
		}

		async void ScheduleValidate()
		{
			if (_validateScheduled)
			{
				return;
			}

			_validateScheduled = true;

			await Task.Delay(100);

			_validateScheduled = false;

			// Focus returned during the delay, so validation waits for the next leave.
			if ((Element as Input).Active)
			{
				return;
			}

			_validateOnChanged = true;

			Validate();
		}

		void UpdateFlag()
		{
			if (_validateOnChanged)
			{
				return;
			}

			_validateOnChanged = !Element.ValidationState.IsValid || Element.ValidationState.IsWarning;
		}

		void Validate()
		{
			if (!_validateOnChanged)
			{
				return;
			}

			Entry element = Element;

			// With no rules of its own, the entry lets the nearest ComplexInput ancestor validate,
			// or validates itself if there is none.
			if(Element.ValidationRules.Count == 0)
			{
				element = Element.FindParent<ComplexInput>()?? element;
			}

			element.Validate();
		}
	}
}
