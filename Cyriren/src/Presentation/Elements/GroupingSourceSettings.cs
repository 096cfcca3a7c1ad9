/*
 * Manages an ordered list of group levels and applies them to model objects. Levels holds every
 * level, including internal ones, while GroupLevelsSource mirrors only the non-internal ones in
 * the same relative order and is exposed read-only through GroupLevels. Each mutator updates both
 * and then schedules a reset populate. Group applies the first level to the flat list, then
 * regroups each resulting group's items with the next level, depth first. The generic subclass
 * builds levels from setup delegates and numbers them by position.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Cyriren.Presentation.Elements;

/// <exclude />
[EditorBrowsable(EditorBrowsableState.Never)]
public abstract class GroupingSourceSettings : SourceSettings, IGroupingSourceSettings
{
    /// <summary>
    /// The group levels
    /// </summary>
    public ObservableCollection<GroupLevel> Levels { get; } = new ObservableCollection<GroupLevel>();

    internal GroupingSourceSettings(DataSource dataSource)
        : base(dataSource)
    {
        GroupLevels = new ReadOnlyObservableCollection<GroupLevel>(GroupLevelsSource);
    }
    internal ObservableCollection<GroupLevel> GroupLevelsSource { get; } = new ObservableCollection<GroupLevel>();

    /// <summary>
    /// The exposed group levels. This info is for UI display and information purpose only, internal levels are not show. Use the Levels collection to manage the group levels.
    /// </summary>
    public ReadOnlyObservableCollection<GroupLevel> GroupLevels { get; }

    /// <summary>
    /// Any level, internal ones included, disables both kinds of paging.
    /// </summary>
    internal sealed override bool RemotePagingDisabled => Levels.Count > 0;
    internal sealed override bool LocalPagingDisabled => Levels.Count > 0;

    /// <summary>
    /// Clears all group levels except the internal ones
    /// </summary>
    public void ClearGroupLevels()
    {
        GroupLevelsSource.Clear();

        // ToArray snapshots the list because removing from an ObservableCollection while
        // enumerating it throws; internal levels stay in place.
        foreach (var level in Levels.ToArray())
        {
            if (level is not InternalGroupLevel)
                Levels.Remove(level);
        }

        DataSource.SchedulePopulate(DataSourcePopulateMode.Reset);
    }

    /// <summary>
    /// Removes a specified group level
    /// </summary>
    /// <param name="level">The level to remove</param>
    public void RemoveGroupLevel(GroupLevel level)
    {
        // Remove returns false for a missing item, so removing an internal level, which is only in
        // Levels, does nothing here.
        GroupLevelsSource.Remove(level);
        Levels.Remove(level);

        DataSource.SchedulePopulate(DataSourcePopulateMode.Reset);
    }

    internal void AddGroupLevel(GroupLevel level)
    {
        Levels.Add(level);
        if (level is not InternalGroupLevel)
            GroupLevelsSource.Add(level);

        DataSource.SchedulePopulate(DataSourcePopulateMode.Reset);
    }
    internal void InsertGroupLevel(int index, GroupLevel level)
    {
        Levels.Insert(index, level);

        if (level is not InternalGroupLevel)
        {
            var levelsSourceIndex = 0;
            for (var i = 0; i < Levels.Count; i++)
            {
                if (Levels[i] == level)
                {
                    GroupLevelsSource.Insert(levelsSourceIndex, level);
                    break;
                }

                if (Levels[i] is not InternalGroupLevel)
                    levelsSourceIndex++;
            }
        }

        DataSource.SchedulePopulate(DataSourcePopulateMode.Reset);
    }

    internal async Task<IEnumerable<object>> Group(IEnumerable<object> objects)
    {
        // With no levels the input is returned as is; otherwise the result comes from the first
        // level.
        if (Levels.Count == 0) return objects;

        var items = await Levels[0].Group(objects);

        await GroupInner(1, items);

        return items;
    }

    private async Task GroupInner(int levelIndex, IEnumerable<object> levelItems)
    {
        if (Levels.Count == levelIndex)
            return;

        var level = Levels[levelIndex];

        // Only Group instances are regrouped, and plain items at this depth are left alone.
        // Example with levels Country and City: call 1 splits each country group into city groups,
        // and call 2 returns at once since the count is 2.
        foreach (var group in levelItems.OfType<Group>())
        {
            // The items are copied before Clear, since clearing first would leave nothing to
            // regroup.
            var items = group.Items.ToList();
            group.Items.Clear();
            var subItems = await level.Group(items);
            group.Items.AddRange(subItems);

            await GroupInner(levelIndex + 1, subItems);
        }
    }

    internal void RemoveObjects(IEnumerable<object> objects)
    {
        if (Levels.Count == 0) return;

        // Only groups are searched, so ungrouped top-level objects are not removed here.
        foreach (var group in DataSource.GroupedModelObjects)
        {
            if (group is Group)
                RemoveObjectsFromGroup((Group)group, objects);
        }
    }

    private void RemoveObjectsFromGroup(Group group, IEnumerable<object> objects)
    {
        // Iterates a copy because matching items are removed from the list being walked; nested
        // groups are handled before the item itself is tested.
        foreach (var item in group.Items.ToList())
        {
            if (item is Group)
                RemoveObjectsFromGroup((Group)item, objects);

            if (objects.Contains(item))
                group.Items.Remove(item);
        }
    }

    internal bool CanGroupOnClient(DataRequest request) => true;

    internal bool ShouldGroupOnClient(DataRequest request)
    {
        // CanGroupOnClient is always true, so this depends only on whether any level exists.
        if (Levels.Count == 0) return false;

        return CanGroupOnClient(request);
    }
}

/// <exclude />
[EditorBrowsable(EditorBrowsableState.Never)]
public abstract class GroupingSourceSettings<MODEL> : GroupingSourceSettings
{
    internal GroupingSourceSettings(DataSource<MODEL> dataSource) : base(dataSource)
    {
    }

    /// <summary>
    /// Adds a new title only group level
    /// </summary>
    /// <param name="setup">The setup delegate <see cref="SetupTitleOnlyGroupLevelArgs&lt;MODEL&gt;"/></param>
    /// <returns>The configured <see cref="GroupLevel"/></returns>
    public GroupLevel AddTitleOnlyGroupLevel(Action<SetupTitleOnlyGroupLevelArgs<MODEL>> setup)
    {
        // A null setup throws before any args are built or levels changed.
        if (setup == null)
            throw new ArgumentNullException(nameof(setup));

        var args = new SetupTitleOnlyGroupLevelArgs<MODEL>();
        setup(args);
        var level = args.Build();

        // LevelIndex is the count before adding, with internal levels counted, so the first level
        // added to an empty list gets 0.
        level.LevelIndex = Levels.Count;
        AddGroupLevel(level);
        return level;
    }

    /// <summary>
    /// Adds a new rich group level
    /// </summary>
    /// <param name="setup">The setup delegate <see cref="SetupRichModelGroupLevelArgs&lt;GROUP, MODEL&gt;"/></param>
    /// <returns>The configured <see cref="GroupLevel"/></returns>
    public GroupLevel AddRichModelGroupLevel<GROUP>(Action<SetupRichModelGroupLevelArgs<GROUP, MODEL>> setup)
    {
        if (setup == null)
            throw new ArgumentNullException(nameof(setup));

        var args = new SetupRichModelGroupLevelArgs<GROUP, MODEL>();
        setup(args);
        var level = args.Build();

        level.LevelIndex = Levels.Count;
        AddGroupLevel(level);
        return level;
    }

    /// <summary>
    /// Adds a new group level with custom group generating
    /// </summary>
    /// <param name="setup">The setup delegate <see cref="SetupCustomBehaviourGroupLevelArgs&lt;GROUP, MODEL&gt;"/></param>
    /// <returns>The configured <see cref="GroupLevel"/></returns>
    public GroupLevel AddCustomBehaviourGroupLevel<GROUP>(Action<SetupCustomBehaviourGroupLevelArgs<GROUP, MODEL>> setup)
    {
        if (setup == null)
            throw new ArgumentNullException(nameof(setup));

        var args = new SetupCustomBehaviourGroupLevelArgs<GROUP, MODEL>();
        setup(args);
        var level = args.Build();

        level.LevelIndex = Levels.Count;
        AddGroupLevel(level);
        return level;
    }

    /// <summary>
    /// Changing levels never needs a new remote request, since grouping runs locally.
    /// </summary>
    internal override bool NeedRemoteRequest(DataRequest last, DataRequest current) => false;
}
