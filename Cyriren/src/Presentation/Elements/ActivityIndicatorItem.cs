/*
 * Wraps an ActivityIndicator model as an item that reports itself as neither hittable nor
 * selectable.
 */
namespace Cyriren.Presentation.Elements
{
    internal class ActivityIndicatorItem : Item<ActivityIndicator>
    {
        public ActivityIndicatorItem(ActivityIndicator model) : base(model)
        {
        }

        internal override bool Hittable => false;
        internal override bool Selectable => false;
    }
}
