using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Cyriren.Presentation.Elements;

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class SetupRichModelGroupLevelArgs<GROUP, ITEM> : SetupGroupLevelArgs
{
    internal SetupRichModelGroupLevelArgs()
    {
    }

    /// <summary>
    /// Делегат, извлекающий ID группы из модели коллекции (не может быть <see langword="null"/>).
    /// </summary>
    public Func<ITEM, object> GetItemGroupIdDelegate { get; set; }
    /// <summary>
    /// Делегат, определяющий группу, для переданной модели коллекции (не может быть <see langword="null"/>).
    /// </summary>
    public Func<ITEM, GROUP> GetItemGroupDelegate { get; set; }
    /// <summary>
    /// Делегат, сортирующий группы (когда неопределён — группы сортируются по порядку добавления).
    /// </summary>
    public Func<GROUP, GROUP, int> CompareGroupsDelegate { get; set; }
    /// <summary>
    /// Делегат, вызываемый после того, как все элементы вида заполнены. При этом, группы (возможно добавившие новые элементы), уже отсортированы.
    /// </summary>
    public Action<GROUP, List<ITEM>> OnItemsCollectionCompleteDelegate { get; set; }

    internal GroupLevel Build()
    {
        if (GetItemGroupDelegate == null) throw new ArgumentNullException(nameof(GetItemGroupDelegate));
        return new GroupLevel
        {
            Name = Name,
            ExpandingBehaviour = ExpandingBehaviour,
            GetLevelItemsDelegate = BuildDelegate(),
        };
    }

    private Func<IEnumerable<object>, List<object>> BuildDelegate()
    {
        var getGroupId = GetItemGroupIdDelegate;
        var getGroup = GetItemGroupDelegate;
        var compareGroups = CompareGroupsDelegate;

        // The delegates are copied into locals, so the returned function keeps the ones set at
        // build time; OnItemsCollectionCompleteDelegate is the exception and is read when the
        // function runs.
        return items =>
        {
            var groupedCollection = new List<object>();
            var groups = new Dictionary<object, Group>();
            var itemsWithoutGroup = new List<object>();
            var indexMap = new Dictionary<object, int>();
            var startIndex = 0;
            // Every element of items is cast to ITEM, so an element of another type throws
            // InvalidCastException.
            foreach (ITEM item in items)
            {
                Group group = null;
                // Without GetItemGroupIdDelegate no item gets a group and all of them end up
                // ungrouped.
                var groupId = getGroupId?.Invoke(item);
                if (groupId != null)
                {
                    // Пробуем получить существующую группу:
                    group = groups.GetOrDefault(groupId);
                    if (group == null)
                    {
                        //Если ID модели группы определено, а модель группы — нет, то такой элемент относится к категории "без группы":
                        GROUP groupModel = getGroup(item);
                        if (groupModel != null)
                        {
                            group = new Group<GROUP>(groupModel) { Title = groupModel.ToString() };
                            groups[groupId] = group;
                            groupedCollection.Add(group);
                            // Groups and ungrouped items draw from one counter, so these indices
                            // follow first appearance in the input, e.g. item A, group G, item B
                            // get 0, 1, 2.
                            indexMap[group] = startIndex++;
                        }
                    }
                }
                if (group != null)
                {
                    group.Items.Add(item);
                }
                else
                {
                    itemsWithoutGroup.Add(item);
                    indexMap[item] = startIndex++;
                }
            }

            // Элементы без группы добавляем в самом конце:
            if (itemsWithoutGroup.Count > 0)
            {
                foreach (object item in itemsWithoutGroup)
                {
                    groupedCollection.Add(item);
                }
            }

            // Выполняем сортировку:
            groupedCollection.Sort((x, y) =>
            {
                // Группы всегда идут в начале (над элементами без групп):
                if (x is Group<GROUP> group1 && y is Group<GROUP> group2)
                {
                    if (compareGroups != null)
                    {
                        // A comparer that returns 0 for two groups leaves their relative order
                        // undefined.
                        return compareGroups(group1.Model, group2.Model);
                    }
                    else
                    {
                        return indexMap[x].CompareTo(indexMap[y]);
                    }
                }
                if (x is Group<GROUP> group)
                {
                    return -1;
                }
                if (y is Group<GROUP> group_)
                {
                    return 1;
                }
                return indexMap[x].CompareTo(indexMap[y]); ;
            });

            // Вызываем делегаты завершения:
            if (OnItemsCollectionCompleteDelegate != null)
            {
                foreach (Group<GROUP> group in groupedCollection.OfType<Group<GROUP>>())
                {
                    // Each call receives a new list, so changes to it do not reach group.Items.
                    OnItemsCollectionCompleteDelegate(group.Model, group.Items.OfType<ITEM>().ToList());
                }
            }

            // A group holds only items with an ID and a non-null model, and groups come first in
            // the result, ungrouped items after.
            return groupedCollection;
        };
    }
}
