namespace Cyriren.Presentation.Controllers
{
	using System.Threading.Tasks;
	using Presentation.Elements;

	/// <summary>
	/// Finishes an element left detached from any parent, unless KeepAlive is set.
	/// </summary>
	internal class AutoFinishElementController : ElementController<Element>
	{
		bool _scheduled;

		protected override void Bind()
		{
			Track(() => Element.Parent, OnParentChanged);
		}

		void OnParentChanged()
		{
			if(Element.Parent == null && !Element.KeepAlive)
			{
				ScheduleFinish();
			}
		}

		async void ScheduleFinish()
		{
			if (_scheduled)
			{
				return;
			}

			// The flag is reset once the wait ends, so an element is scheduled at most once
			// at a time.
			_scheduled = true;

			await Task.Delay(2000);

			_scheduled = false;

			var element = Element;

			// The 2000 ms wait lets an element that is reattached in that time survive; a
			// reattached or uninitialized element is left alone.
			if (element == null || element.Parent != null || !element.Initialized)
			{
				return;
			}

			if(element is ComplexElement complexElement)
			{
				// Children are finished before the element itself.
				var children = complexElement.FindChildren<Element>();

				foreach(var child in children)
				{
					child.Finish();
				}
			}

			element.Finish();
		}
	}
}
