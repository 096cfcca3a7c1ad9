/*
 * Describes one data fetch: search pattern, filter model, sort levels, paging window and
 * cancellation token, set only by the framework through internal setters. SameRequest tells
 * whether another request asks for the same data as this one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;

namespace Cyriren.Presentation;

public sealed class DataRequest
{
    /// <summary>
    /// One shared empty list, so requests without sorting don't allocate their own.
    /// </summary>
    private static ReadOnlyCollection<SortLevel> _emptySortLevels = new(new List<SortLevel>());

    internal DataRequest()
    {
        SortLevels = _emptySortLevels;
    }

    public string SearchPattern { get; internal set; }

    public object FilterModel { get; internal set; }

    public ReadOnlyCollection<SortLevel> SortLevels { get; internal set; }

    public int StartIndex { get; internal set; }

    public int RequestedCount { get; internal set; }

    public CancellationToken CancellationToken { get; internal set; }

    /// <summary>
    /// True when there is no search pattern (as IsNullOrEmpty judges it), no filter model and no
    /// sort level.
    /// </summary>
    internal bool Raw => SearchPattern.IsNullOrEmpty() && FilterModel is null && SortLevels.Count == 0;

    internal bool SameRequest(DataRequest request)
    {
        if (request is null)
        {
            return false;
        }

        // A different window never matches, even with identical filters: StartIndex 0 versus 50
        // returns false.
        if (request.StartIndex != StartIndex || request.RequestedCount != RequestedCount)
        {
            return false;
        }

        if (SearchPattern != request.SearchPattern)
        {
            return false;
        }

        if (FilterModel is null && request.FilterModel is not null)
        {
            return false;
        }

        if (FilterModel is not null && request.FilterModel is null)
        {
            return false;
        }

        // Non-null filter models are compared with their own Equals.
        if (!Equals(FilterModel, request.FilterModel))
        {
            return false;
        }

        if (request.SortLevels.Count != SortLevels.Count)
        {
            return false;
        }

        // Sort levels must match pairwise in the same order; the same levels in another order do
        // not match.
        for (var i = 0; i < SortLevels.Count; i++)
        {
            if (SortLevels[i].Name != request.SortLevels[i].Name)
                return false;

            if (SortLevels[i].Direction != request.SortLevels[i].Direction)
                return false;
        }

        // The cancellation token is not part of the comparison.
        return true;
    }
}
