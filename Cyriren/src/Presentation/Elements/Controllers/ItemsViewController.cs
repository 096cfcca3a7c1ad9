/*
 * Keeps an items view's Items in step with the objects of its data source, reusing existing items
 * for models that are still present. Sources that notify in batches rebuild at once on each batch.
 * Other sources, the end of a page load and RefreshItems schedule a rebuild that all notifications
 * in the same turn share. Each rebuild flattens expanded groups, diffs the result against the
 * current items and restores the selection by index.
 */
using System.Collections.Specialized;

namespace Cyriren.Presentation.Elements.Controllers
{
    [RunsAfterAll]
    internal class ItemsViewController : Controller<ItemsView>
    {
        protected override void Start()
        {
            if (Element.DataSource.Objects is IBatchNotifyCollectionChanged x)
                Track(x, OnCollectionChanged);
            else
                Track((INotifyCollectionChanged)Element.DataSource.Objects, ScheduleItemsUpdate);

            Track(() => Element.LoadPageBusyIndicator.InProgress, OnLoadPageBusyIndicatorChanged);

            Element.ItemBuildersChanged += OnItemBuildersChanged;

            // Subscriptions are made before the data source starts, so changes raised by its first
            // load are seen.
            Element.DataSource.Start();

            Element.RefreshItems = ScheduleItemsUpdate;
        }

        protected override void Finish()
        {
            Element.ItemBuildersChanged -= OnItemBuildersChanged;

            Element.DataSource?.CancelLoad();

            base.Finish();
        }

        private void OnItemBuildersChanged()
        {
            Element.Items.Clear();

            UpdateItems();
        }

        private void OnCollectionChanged(IReadOnlyList<CollectionChange> changes)
        {
            UpdateItems();
        }

        private bool _scheduled = false;

        private async void ScheduleItemsUpdate()
        {
            // The flag plus Task.Yield merges a burst of notifications into one UpdateItems after
            // the current work finishes.
            if (_scheduled) return;

            _scheduled = true;

            await Task.Yield();

            _scheduled = false;

            UpdateItems();
        }

        private void UpdateItems()
        {
            BatchObservableCollection<Item> items = Element.Items;

            items?.BeginUpdate();

            try
            {
                Dictionary<object, Item> oldItems = new();

                foreach (Item item in Element.Items)
                {
                    // If two items share a model, the later one is the one reused.
                    oldItems[item.Model] = item;
                }


                List<Item> newItems = new();

                foreach (object model in ExpandObjects(Element.DataSource.Objects))
                {
                    Item item = oldItems.GetOrDefault(model, x => x is Group group ? new GroupItem(group, new GroupTiteItem(group)) : Element.BuildItem(x));

                    newItems.Add(item);
                }

                Item selectedItem = Element.SelectedItem;

                for (int i = 0; i < Element.Items.Count; i++)
                {
                    // The walk keeps a current item only when it matches the head of newItems,
                    // then appends what is left. For example, current A,B,C against new A,C,D
                    // keeps A, removes B, keeps C, then appends D.
                    if (newItems.Count == 0 || newItems[0] != Element.Items[i])
                    {
                        Element.Items.RemoveAt(i);

                        i--;

                        continue;
                    }

                    if (newItems.Count > 0)
                        newItems.RemoveAt(0);
                }

                foreach (Item item in newItems)
                {
                    Element.Items.Add(item);
                }

                // The selection captured before the diff is preferred; if there was none, whatever
                // is selected afterwards is used, and an item no longer present leaves the index
                // null.
                if (selectedItem == null)
                    selectedItem = Element.SelectedItem;

                int? selectedIndex = null;

                if (selectedItem != null)
                {
                    int index = Element.Items.IndexOf(selectedItem);

                    if (index >= 0)
                        selectedIndex = index;
                }

                Element.SelectedItemIndex = selectedIndex;

                // An item put at a visible index is shown, as the one it replaced was.
                foreach (int index in Element.VisibleItemIndexes.Where(x => x < Element.Items.Count))
                    Element.Items[index].Displayed = true;
            }
            finally
            {
                // EndUpdate sits in finally so the batch is closed even when building an item
                // throws.
                items?.EndUpdate();
            }
        }

        /// <summary>
        /// A group shows as its title row followed, while it is expanded, by its own objects.
        /// </summary>
        private static IEnumerable<object> ExpandObjects(IEnumerable<object> objects)
        {
            foreach (object model in objects)
            {
                yield return model;

                // Recursion flattens nested groups depth-first; a collapsed group contributes only
                // its own entry.
                if (model is Group group && group.Expanded)
                    foreach (object x in ExpandObjects(group.Items))
                        yield return x;
            }
        }

        private void OnLoadPageBusyIndicatorChanged()
        {
            if (!Element.LoadPageBusyIndicator.InProgress)
                ScheduleItemsUpdate();
        }
    }
}
