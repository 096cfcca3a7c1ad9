/*
 * Grouping levels kept in an ObservableCollection, so adding or removing a level raises change
 * events.
 */
using System.Collections.ObjectModel;

namespace Cyriren.Presentation.Elements;

interface IGroupingSourceSettings
{
    ObservableCollection<GroupLevel> Levels { get; }
}
