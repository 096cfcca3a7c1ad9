/*
 * Rebuilds an items view's flat Items list from the data source's grouped model objects. Groups
 * are expanded into a header, their children or a "no items" placeholder, and a footer; entries
 * below level 0 are wrapped as Tuple<object, int> so the level becomes the item's Shift. Data,
 * paging, item-builder changes and changes to any expanded group's Items are coalesced onto one
 * UI-thread UpdateItems through _scheduled. UpdateItems reuses existing Item objects by model,
 * edits Items in place and keeps the previous selection by index. Group subscriptions are kept in
 * _unsubscribeActions and dropped before each expansion and on Unbind.
 */
namespace Cyriren.Presentation.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Linq.Expressions;
    using Cyriren.Presentation.Elements;
    using static Cyriren.Presentation.Elements.Section;

    [RunsAfterAll]
    class ItemsCollectionViewController : ElementController<ItemsView>
    {
        /// <summary>
        /// Detach actions for the CollectionChanged handlers attached to expanded groups during the
        /// last expansion.
        /// </summary>
        readonly List<Action> _unsubscribeActions = new List<Action>();
        /// <summary>
        /// Set while an UpdateItems call is queued on the UI thread.
        /// </summary>
        volatile bool _scheduled;

        protected override void Bind()
        {
            // A group's header item is built from the group's model, falling back to a
            // GroupTiteItem for the group itself.
            Element.RegisterItemBuilder((Group group) =>
            {
                var item = Element.BuildItem(group.Model, true) ?? new GroupTiteItem(group);
                return new GroupItem(group, item);
            });

            Element.RegisterItemBuilder((SectionFooterModel x) => new GroupDividerItem(x));

            Element.RegisterItemBuilder((NoItemsTextModel x) => new GroupNoItemsTextItem(x));

            Element.RegisterItemBuilder((ActivityIndicator x) => new ActivityIndicatorItem(x));

            Track(Element.DataSource.GroupedModelObjects, ScheduleItemsUpdate);
            Track(() => Element.IsLoadingPage, ScheduleItemsUpdate);
            Track(() => Element.LoadPageBusyIndicator.InProgress, OnLoadPageBusyIndicatorChanged);
            Element.ItemBuildersChanged += OnItemBuildersChanged;

            Element.DataSource.Start();

            // Lets other code request a rebuild through the same coalescing path.
            Element.RefreshItems = ScheduleItemsUpdate;
        }

        void OnItemBuildersChanged()
        {
            // Emptying Items leaves nothing to reuse by model, so every item is rebuilt with the
            // new builders.
            Element.Items.Clear();
            ScheduleItemsUpdate();
        }

        protected override void Unbind()
        {
            Element.ItemBuildersChanged -= OnItemBuildersChanged;
            Usubscribe();
            base.Unbind();
        }

        void ScheduleItemsUpdate()
        {
            if (_scheduled)
                return;

            _scheduled = true;

            RunOnUIThread(() =>
            {
                _scheduled = false;
                UpdateItems();
            });
        }

        void UpdateItems()
        {
            // Existing items keyed by model so unchanged models keep their Item; if two items
            // share a model, the later one wins.
            var models = new Dictionary<object, Item>();

            foreach (var item in Element.Items)
                models[item.Model] = item;

            var modelObjects = ExpandObjects();

            var items = new List<Item>();

            foreach (var o in modelObjects)
            {
                if (o is Tuple<object, int>)
                {
                    var tuple = o as Tuple<object, int>;
                    var item = models.GetOrDefault(tuple.Item1, x => Element.BuildItem(x, false));
                    item.Shift = tuple.Item2;
                    items.Add(item);
                }
                else
                {
                    var item = models.GetOrDefault(o, x => Element.BuildItem(x, false));
                    items.Add(item);
                }
            }

            var prevSelectedItem = Element.SelectedItem;

            // Walks the current Items, keeping an item only if it is the next wanted one, then
            // appends what remains. For example, with current [A,B,C] and wanted [A,C,D], A is
            // kept, B removed, C kept and D appended.
            for (int i = 0; i < Element.Items.Count; i++)
            {
                if (items.Count == 0 ||
                    items[0] != Element.Items[i])
                {
                    var item = Element.Items[i];
                    Element.Items.RemoveAt(i);
                    i--;
                }
                else if(items.Count > 0)
                        items.RemoveAt(0);
            }

            foreach (var item in items)
            {
                Element.Items.Add(item);
            }


            // The old selected item's new position is reselected; if it is gone, the index becomes
            // null.
            int? newItemIndex = null;

            if (prevSelectedItem != null)
            {
                int newIndex = Element.Items.IndexOf(prevSelectedItem);
                if(newIndex>=0)
                    newItemIndex = newIndex;
            }

            Element.SelectedItemIndex = newItemIndex;
        }

        /// <summary>
        /// Without grouping, the data source list is returned as is, or as a copy ending in
        /// LoadPageBusyIndicator while a page loads.
        /// </summary>
        IList<object> ExpandObjects()
        {
            Usubscribe();

            if (Element.DataSource.Grouping == null || Element.DataSource.Grouping.Levels.Count == 0)
            {
                if (!Element.LoadPageBusyIndicator.InProgress && !Element.IsLoadingPage)
                    return Element.DataSource.GroupedModelObjects;

                return new List<object>(Element.DataSource.GroupedModelObjects)
                       {
                           Element.LoadPageBusyIndicator
                       };
            }

            var list = new List<object>();

            foreach (var item in Element.DataSource.GroupedModelObjects)
                ExpandItem(0, item, list);

            return list;
        }


		/// <summary>
		/// Appends obj and, for an expanded group, its descendants to objects. A level equal to the
		/// level count is pulled back to the deepest level, so with one level a group's children
		/// stay at level 0 and get no tuple.
		/// </summary>
		void ExpandItem(int levelIndex, object obj, List<object> objects)
		{
            if (Element.DataSource.Grouping.Levels.Count == levelIndex)
                levelIndex--;

            var group = obj as Group;
            // Non-group objects are always emitted; a group gets header and footer unless it has
            // no title and is always expanded.
            var hasHeaderOrFooter = group == null || (group.Title != null || !group.AlwaysExpanded);

            if (levelIndex == 0)
            {
                if (hasHeaderOrFooter)
                    objects.Add(obj);
            }
            else
                if (hasHeaderOrFooter)
                    objects.Add(new Tuple<object, int>(obj, levelIndex));
            

            if (group == null)
                return;

            // A collapsed group contributes only its header and footer.
            if (group.Expanded)
            {
                if (group.Items.Count == 0)
                {
                    if (levelIndex == 0)
                        objects.Add(group.NoItemsModel);
                    else
                        objects.Add(new Tuple<object, int>(group.NoItemsModel, levelIndex));
                }
                else
                    foreach (var item in group.Items)
                        ExpandItem(levelIndex + 1, item, objects);

                group.Items.CollectionChanged += OnGroupItemsCollectionChanged;
                _unsubscribeActions.Add(() => group.Items.CollectionChanged -= OnGroupItemsCollectionChanged);
            }

            // A footer left as the last object, usually from the last nested group, is removed
            // before this group's footer is added.
            var lastObject = objects.LastOrDefault();

            if (lastObject != null)
            {
                if (lastObject is SectionFooterModel || lastObject is Tuple<object, int> && ((Tuple<object, int>)lastObject).Item1 is SectionFooterModel)
                    objects.RemoveAt(objects.Count - 1);
            }

            if (!hasHeaderOrFooter)
                return;

            if (levelIndex == 0)
                objects.Add(group.FooterModel);
            else
                objects.Add(new Tuple<object, int>(group.FooterModel, levelIndex));
        }


        void OnGroupItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ScheduleItemsUpdate();
        }

        void Usubscribe()
        {
            foreach (var a in _unsubscribeActions)
                a();

            _unsubscribeActions.Clear();
        }

        /// <summary>
        /// A rebuild is needed only when the page indicator stops, to drop the indicator entry.
        /// </summary>
        void OnLoadPageBusyIndicatorChanged()
        {
            if (!Element.LoadPageBusyIndicator.InProgress)
                ScheduleItemsUpdate();
        }
    }
}
