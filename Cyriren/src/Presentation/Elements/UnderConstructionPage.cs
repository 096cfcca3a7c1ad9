/*
 * A list page with a placeholder empty-list text whose constructor schedules a fetch of the
 * binding manager instance on the main timer.
 */
namespace Cyriren.Presentation.Elements
{
	using System;

	public sealed class UnderConstructionPage : ListPage<String>
	{
		public UnderConstructionPage()
		{
			this.ListEmptyText = "В РАЗРАБОТКЕ";

			Timer.Main.ScheduleAction(
				() =>
					{
						Service<Bindings.IBindingManager>.GetInstance();
					}, 5000);
		}
	}
}
