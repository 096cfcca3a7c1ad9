/*
 * Builds one level of a grouping hierarchy. GroupCore runs the level's item delegate on a
 * background task. Group then walks the result and, for each Group instance, points it back to
 * this level and sets its expanded state from ExpandingBehaviour. Items that are not Group
 * instances pass through unchanged. GetLevelItemsDelegate must be set before Group is called.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Represents the level of groups definition (or hierarchy).
    /// </summary>
    public class GroupLevel
    {
        internal GroupLevel() { }

        /// <summary>
        /// Gets the name of the level. Might NOT be used by grouping and is intended to just distinguish multiple levels in consuming code.
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// Gets the expanding behaviour of the level.
        /// </summary>
        public GroupLevelExpandingBehaviour ExpandingBehaviour { get; internal set; }

        internal int LevelIndex { get; set; }
        internal Func<IEnumerable<object>, List<object>> GetLevelItemsDelegate { get; set; }

        /// <summary>
        /// Virtual, so a subclass can change how this level's items are produced. The default runs
        /// the delegate through Task.Factory.StartNew, so it executes off the calling thread.
        /// </summary>
        internal virtual Task<IEnumerable<object>> GroupCore(IEnumerable<object> objects)
        {
            return Task.Factory.StartNew<IEnumerable<object>>(() => GetLevelItemsDelegate(objects));
        }

        internal async Task<IEnumerable<object>> Group(IEnumerable<object> objects)
        {
            // Records whether OnlyOneGroupExpanded has already opened a group. Only the first
            // Group in enumeration order is expanded: groups A, B, C leave A expanded and B and C
            // collapsed.
            bool onlyOneGroupChecked = false;

            IEnumerable<object> levelGroups = await GroupCore(objects);

            foreach (object item in levelGroups)
            {
                if(item is Group)
                {
                    Group group = (Group)item;

                    group.Level = this;
                    // Cleared first so that only AllGroupsAlwaysExpanded leaves it true, even when
                    // the group had it set before.
                    group.AlwaysExpanded = false;

                    switch (ExpandingBehaviour)
                    {
                        case GroupLevelExpandingBehaviour.AllGroupsExpandedInitially:

                            group.Expanded = true;

                            break;


                        case GroupLevelExpandingBehaviour.AllGroupsAlwaysExpanded:

                            group.Expanded = true;
                            group.AlwaysExpanded = true;

                            break;

                        case GroupLevelExpandingBehaviour.AllGroupsCollapsedInitially:

                            group.Expanded = false;

                            break;

                        case GroupLevelExpandingBehaviour.OnlyOneGroupExpanded:

                            if(!onlyOneGroupChecked)
                            {
                                onlyOneGroupChecked = true;
                                group.Expanded = true;
                            } 
                            else 
                            { 
                                group.Expanded = false;
                            }
                            break;
                    }
                    
                } 
                
            }

            return levelGroups;
        }

    }
}
