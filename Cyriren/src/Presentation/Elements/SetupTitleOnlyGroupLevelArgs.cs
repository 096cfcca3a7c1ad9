/*
 * Configures a grouping level where each item's group is identified only by a string title. Build
 * checks that the title delegate is set and wraps the closure from BuildDelegate in a GroupLevel.
 * The closure buckets items by title, creating a group on the first item that carries that title,
 * and leaves items with a null title ungrouped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Cyriren.Presentation.Elements;

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class SetupTitleOnlyGroupLevelArgs<ITEM> : SetupGroupLevelArgs
{
    internal SetupTitleOnlyGroupLevelArgs()
    {
    }

    /// <summary>
    /// Делегат, который определяет, группу для переданной модели коллекции.
    /// </summary>
    public Func<ITEM, string> GetItemGroupTitleDelegate { get; set; }

    internal GroupLevel Build()
    {
        if (GetItemGroupTitleDelegate == null) throw new ArgumentNullException(nameof(GetItemGroupTitleDelegate));
        return new GroupLevel
        {
            Name = Name,
            ExpandingBehaviour = ExpandingBehaviour,
            GetLevelItemsDelegate = BuildDelegate(),
        };
    }

    private Func<IEnumerable<object>, List<object>> BuildDelegate()
    {
        var getGroupName = GetItemGroupTitleDelegate;
        return items =>
        {
            var groupedCollection = new List<object>();
            var groups = new Dictionary<string, Group>();
            var itemsWithoutGroup = new List<object>();
            foreach (ITEM item in items)
            {
                Group group = null;
                var groupName = getGroupName?.Invoke(item);
                // A null title means the item belongs to no group.
                if (groupName != null)
                {
                    group = groups.GetOrDefault(groupName);
                    if (group == null)
                    {
                        group = new Group<string>(groupName);
                        group.Title = groupName;
                        groups[groupName] = group;
                        groupedCollection.Add(group);
                    }
                }
                if (group != null)
                {
                    group.Items.Add(item);
                }
                else
                {
                    itemsWithoutGroup.Add(item);
                }
            }
            // Only ungrouped items get positions here, numbered in input order. Groups never need
            // one because they are ordered by title.
            var indexMap = new Dictionary<object, int>();
            if (itemsWithoutGroup.Count > 0)
            {
                var startIndex = 0;
                foreach (object item in itemsWithoutGroup)
                {
                    groupedCollection.Add(item);
                    indexMap[item] = startIndex++;
                }
            }
            // List.Sort is not stable, so the positions in indexMap restore input order among
            // ungrouped items. Example: items X titled "b", Y with no title and Z titled "a" end
            // as group "a", group "b", then Y.
            groupedCollection.Sort((x, y) =>
            {
                // Группы всегда идут в начале (над элементами без групп):
                if (x is Group group1 && y is Group group2)
                {
                    // Ordinal comparison orders titles by character code, so "B" precedes "a".
                    return string.CompareOrdinal(group1.Title, group2.Title);
                }
                else
                {
                    if (x is Group group)
                    {
                        return -1;
                    }
                    if (y is Group group_)
                    {
                        return 1;
                    }
                    return indexMap[x].CompareTo(indexMap[y]); ;
                }
            });

            return groupedCollection;
        };
    }
}
