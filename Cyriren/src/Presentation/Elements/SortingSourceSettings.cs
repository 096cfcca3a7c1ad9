/*
 * Holds a data source's ordered sort levels and decides whether sorting and paging run on the
 * client or need a new remote request. Each add, remove or clear schedules a Reset populate.
 * Client-side sorting needs every level to have a CompareItemsDelegate. The paging flags and
 * NeedRemoteRequest all hinge on that check.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Cyriren.Presentation.Elements
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class SortingSourceSettings : SourceSettings
	{
		internal ObservableCollection<SortLevel> LevelsSource { get; } = new ObservableCollection<SortLevel>();

		internal SortingSourceSettings(DataSource dataSource)
				: base(dataSource)
		{
			SortLevels = new ReadOnlyObservableCollection<SortLevel>(LevelsSource);
		}

		public ReadOnlyObservableCollection<SortLevel> SortLevels { get; }

		public void ClearSortLevels()
		{
			LevelsSource.Clear();
			DataSource.SchedulePopulate(DataSourcePopulateMode.Reset);
		}

		public void RemoveSortLevel(SortLevel level)
		{
			LevelsSource.Remove(level);
			DataSource.SchedulePopulate(DataSourcePopulateMode.Reset);
		}

		internal void AddSortLevel(SortLevel level)
		{
			LevelsSource.Add(level);
			DataSource.SchedulePopulate(DataSourcePopulateMode.Reset);
		}

		/// <summary>
		/// True only when there is at least one level and every level can compare on the client;
		/// with no levels it is false.
		/// </summary>
		internal sealed override bool RemotePagingDisabled {
			get {
				var disabled = LevelsSource.Count > 0;

				foreach (var level in LevelsSource) {
					if (level.CompareItemsDelegate == null) {
						disabled = false;
						break;
					}
				}

				return disabled;
			}
		}

		/// <summary>
		/// True as soon as any level lacks a CompareItemsDelegate; with no levels it is false.
		/// </summary>
		internal sealed override bool LocalPagingDisabled {
			get {
				var shouldDisable = true;

				foreach (var level in LevelsSource) {
					if (level.CompareItemsDelegate == null) {
						shouldDisable = false;
						break;
					}
				}

				return !shouldDisable;
			}
		}

		/// <summary>
		/// A new remote request is needed only when some level cannot compare locally and the
		/// request's sort levels differ from the last ones in count or at any position.
		/// </summary>
		internal override bool NeedRemoteRequest(DataRequest last, DataRequest current)
		{
			var shouldCheck = true;

			foreach (var level in LevelsSource) {
				if (level.CompareItemsDelegate == null) {
					shouldCheck = false;
					break;
				}
			}

			if (!shouldCheck) {
				if (last.SortLevels.Count != current.SortLevels.Count) {
					return true;
				}

				for (var i = 0; i < last.SortLevels.Count; i++) {
					if (!last.SortLevels[i].Equals(current.SortLevels[i])) {
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Once the request has any sort levels, this checks this object's levels, not the
		/// request's.
		/// </summary>
		internal bool CanSortOnClient(DataRequest request)
		{
			if (request.SortLevels.Count == 0) {
				return true;
			}

			var shouldCheck = true;

			foreach (var level in LevelsSource) {
				if (level.CompareItemsDelegate == null) {
					shouldCheck = false;
					break;
				}
			}

			return shouldCheck;
		}

		internal bool ShouldSortOnClient(DataRequest request)
		{
			if (request.SortLevels.Count == 0) {
				return false;
			}
			return CanSortOnClient(request);
		}

		/// <summary>
		/// Relies on each level's CompareItemsDelegate, which CanSortOnClient checks. Levels are
		/// tried in order until one gives a nonzero result, which is negated for Descending.
		/// Example: Name ascending then Age descending, with equal names and ages 30 and 40, gives
		/// -1, negated to 1, so 40 comes first.
		/// </summary>
		internal IEnumerable<object> Sort(IEnumerable<object> objects)
		{
			if (SortLevels.Count == 0) {
				return objects;
			}

			var list = objects.ToList();

			list.Sort((x, y) => {
				var result = 0;
				foreach (var level in SortLevels) {
					result = level.CompareItemsDelegate(x, y);
					if (level.Direction == SortDirection.Descending) {
						result *= -1;
					}

					if (result != 0) {
						return result;
					}
				}
				return result;
			});

			return list;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class SortingSourceSettings<MODEL> : SortingSourceSettings
	{
		internal SortingSourceSettings(DataSource<MODEL> dataSource)
				: base(dataSource)
		{
		}

		/// <summary>
		/// Returns the built level so the caller can later pass it to RemoveSortLevel.
		/// </summary>
		public SortLevel AddSortLevel(Action<SortLevelConfigurator<MODEL>> setup)
		{
			if (setup == null) {
				throw new ArgumentNullException(nameof(setup));
			}

			var configurator = new SortLevelConfigurator<MODEL>();

			setup(configurator);

			var level = configurator.Build();

			AddSortLevel(level);

			return level;
		}
	}
}
