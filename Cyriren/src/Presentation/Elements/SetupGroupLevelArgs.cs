/*
 * Describes one grouping level. The custom variant turns a user grouping delegate into the untyped
 * function a GroupLevel uses to split items into groups.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace Cyriren.Presentation.Elements
{
    [EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class SetupGroupLevelArgs
	{
		internal SetupGroupLevelArgs()
		{
		}

		public string Name { get; set; }
		public GroupLevelExpandingBehaviour ExpandingBehaviour { get; set; }
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class SetupCustomBehaviourGroupLevelArgs<GROUP, ITEM> : SetupGroupLevelArgs
	{
		internal SetupCustomBehaviourGroupLevelArgs()
		{
		}

		public Func<List<ITEM>, List<Tuple<GROUP, List<ITEM>>>> GroupDelegate { get; set; }
		public Func<GROUP, string> GetGroupTitleDelegate { get; set; }

		internal GroupLevel Build()
		{
			// The title delegate may be null, but the grouping delegate is required.
			if (GroupDelegate == null)
				throw new ArgumentNullException(nameof(GroupDelegate));

			return new GroupLevel
			{
				Name = Name,
				ExpandingBehaviour = ExpandingBehaviour,
				GetLevelItemsDelegate = BuildDelegate()
			};
		}

		Func<IEnumerable<object>, List<object>> BuildDelegate()
		{
			// Both delegates are copied now, so changing the properties after Build leaves the
			// built level unchanged.
			var getGroupTitle = GetGroupTitleDelegate;
			var getAllGroups = GroupDelegate;

			return items =>
			{
				// Items are copied into a list typed as ITEM; an item of another type makes Cast
				// throw InvalidCastException during the copy.
				var groups = getAllGroups(new List<ITEM>(items.Cast<ITEM>()));

				var result = new List<object>();

				foreach (var tupplegroup in groups)
				{
					// Items of a group with a null key go straight into the result, ungrouped; for
					// example [(null, [a]), (X, [b, c])] becomes [a, group X with b and c].
					if (tupplegroup.Item1 == null)
					{
						foreach (var item in tupplegroup.Item2)
							result.Add(item);

						continue;
					}

					var group = new Group<GROUP>(tupplegroup.Item1);

					if (getGroupTitle != null)
						group.Title = getGroupTitle(tupplegroup.Item1);
					else
						group.Title = tupplegroup.Item1.ToString();

					foreach (var item in tupplegroup.Item2)
						group.Items.Add(item);

					result.Add(group);
				}

				return result;
			};
		}
	}
}
