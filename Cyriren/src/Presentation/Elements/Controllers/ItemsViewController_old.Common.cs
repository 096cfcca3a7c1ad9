/*
 * Rebuilds an ItemsView's item list from its data source, flattening grouped objects into one
 * sequence of headers, items, no-items placeholders and footers, where entries below level zero
 * are wrapped as (object, level) tuples that set an item's Shift. Existing items are reused by
 * model, stale ones are removed and finished, and new ones are appended, inside a batch update
 * when Items supports it. Group collection changes trigger ScheduleItemsUpdate, and each expansion
 * first drops the previous group subscriptions so handlers do not pile up.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Group=Cyriren.Presentation.Elements.Group;

namespace Cyriren.Presentation.Elements.Controllers;

[RunsAfterAll]
internal class ItemsViewController_old : Controller<ItemsView>
{
  protected override void Start() { }

  /// <summary>
  /// Clearing first leaves the model lookup in UpdateItems empty, so every item is built anew.
  /// </summary>
  void OnItemBuildersChanged()
  {
    Element.Items.Clear();
    ScheduleItemsUpdate();
  }

  protected override void Finish() { }

  bool _scheduled;
  void ItemsChanged(IReadOnlyList<CollectionChange> x) => UpdateItems();
  readonly List<Action> _unsubscribeActions = new List<Action>();
  readonly List<Action> _unbindActions = new List<Action>();

  /// <summary>
  /// Calls made before the yielded continuation runs see _scheduled set and return, so a burst of
  /// triggers yields one UpdateItems.
  /// </summary>
  async void ScheduleItemsUpdate()
  {
    if(_scheduled)
      return;

    _scheduled = true;
    await Task.Yield();
    _scheduled = false;
    UpdateItems();
  }

  void UpdateItems()
  {
    var b1 = Element.Items as BatchObservableCollection<Item>;
    b1?.BeginUpdate();
    try
    {
      // Maps each current item's model to its item so unchanged models keep their item instances.
      var modelToItemDictionary = new Dictionary<object, Item>();
      foreach(var item in Element.Items)
        modelToItemDictionary[item.Model] = item;

      var objects = ExpandObjects();
      var items = new List<Item>();

      foreach(var obj in objects)
      {
        if(obj is Tuple<object, int>)
        {
          var tup = (Tuple<object, int>)obj;
          var item = modelToItemDictionary.GetOrDefault(tup.Item1, x => Element.BuildItem(x, false));
          // Shift is assigned on reused items too, so a model that moved to another level is
          // re-indented.
          item.Shift = tup.Item2;
          items.Add(item);
        }
        else
        {
          var item = modelToItemDictionary.GetOrDefault(obj, x => Element.BuildItem(x, false));
          items.Add(item);
        }
      }

      var selectedItem = Element.SelectedItem;
      for(var i = 0; i < Element.Items.Count; i++)
      {
        // An old item survives only if it equals the next new item in order; old [A,B,C] and new
        // [A,C,D] keep A and C, remove and finish B, then append D.
        if(items.Count == 0 || items[0] != Element.Items[i]) // Relies on that Items.Count always equals to or greater then old one.
        {
          var item = Element.Items[i];
          Element.Items.RemoveAt(i);
          i--;
          item.Finish();
        }
        else if(items.Count > 0)
          items.RemoveAt(0);
      }

      foreach(var item in items)
        Element.Items.Add(item);

      // If nothing was selected before the rebuild, the selection read after it is used instead.
      if(selectedItem == null)
        selectedItem = Element.SelectedItem;

      int? selectedIndex = null;
      if(selectedItem != null)
      {
        var index = Element.Items.IndexOf(selectedItem);
        if(index >= 0)
          selectedIndex = index;
      }

      // A selected item that was not kept leaves the index null.
      Element.SelectedItemIndex = selectedIndex;
    }
    finally
    {
      b1?.EndUpdate();
    }
  }

  IReadOnlyList<object> ExpandObjects()
  {
    Usubscribe();
    if(Element.DataSource.Grouping == null || Element.DataSource.Grouping.Levels.Count == 0)
      return Element.DataSource.Objects;

    var result = new List<object>();
    foreach(var obj in Element.DataSource.Objects)
      ExpandItem(0, obj, result);
    return result;
  }

  void ExpandItem(int levelIndex, object obj, List<object> objects)
  {
    // Depth is capped at the last grouping level; with two levels, objects at depth two still get
    // level one.
    if(Element.DataSource.Grouping.Levels.Count == levelIndex)
      levelIndex--;

    var group = obj as Group;
    // Plain objects always emit themselves; a group emits a header and footer only when titled or
    // not always expanded.
    var hasHeaderOrFooter = group == null || group.Title != null || !group.AlwaysExpanded;

    if(hasHeaderOrFooter)
    {
      if(levelIndex == 0)
        objects.Add(obj);
      else
        objects.Add(Tuple.Create(obj, levelIndex));
    }

    if(group == null)
      return;

    if(group.Expanded)
    {
      if(group.Items.Count == 0)
      {
        if(levelIndex == 0)
          objects.Add(group.NoItemsModel);
        else
          objects.Add(Tuple.Create((object)group.NoItemsModel, levelIndex));
      }
      else
        foreach(var x in group.Items)
          ExpandItem(levelIndex + 1, x, objects);

      group.Items.CollectionChanged += OnGroupItemsCollectionChanged;
      _unsubscribeActions.Add(() => group.Items.CollectionChanged -= OnGroupItemsCollectionChanged);
    }

    // A trailing section footer, bare or tuple-wrapped, is dropped before this group's own footer
    // is appended.
    var lastItem = objects.LastOrDefault();
    if(lastItem != null)
      if(lastItem is Section.SectionFooterModel || (lastItem is Tuple<object, int> && ((Tuple<object, int>)lastItem).Item1 is Section.SectionFooterModel))
        objects.RemoveAt(objects.Count - 1);

    if(!hasHeaderOrFooter)
      return;

    if(levelIndex == 0)
      objects.Add(group.FooterModel);
    else
      objects.Add(Tuple.Create((object)group.FooterModel, levelIndex));
  }

  void OnGroupItemsCollectionChanged(Object sender, NotifyCollectionChangedEventArgs e) => ScheduleItemsUpdate();
  void Usubscribe()
  {
    foreach(var action in _unsubscribeActions)
      action();
    _unsubscribeActions.Clear();
  }

  Item<Group> BuildGroupItem(Group group)
  {
    // Falls back to a title item when the view builds no header for the group's model.
    var header = Element.BuildItem(group.Model, true) ?? new GroupTiteItem(group);
    return new GroupItem(group, header);
  }

  void UnsubscribeItemBuilders() => Element.ItemBuildersChanged -= OnItemBuildersChanged;

  /// <summary>
  /// Rebuilds only once page loading has stopped.
  /// </summary>
  void OnLoadPageBusyIndicatorChanged()
  {
    if(!Element.LoadPageBusyIndicator.InProgress)
      ScheduleItemsUpdate();
  }

  void OnCancelLoad() => Element.DataSource?.CancelLoad();
}
