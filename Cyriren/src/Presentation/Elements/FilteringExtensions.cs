/*
 * Extension entry points for a list page's filtering: each Setup method builds options on the
 * page's data source, lets the caller's callback adjust them, then applies them with Setup, so
 * anything left unset keeps the defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Cyriren.Search;

namespace Cyriren.Presentation.Elements
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class FilteringExtensions
    {
        public static void SetupSearchEngineFlexFilter<MODEL>(this ListPageFilterSettings<MODEL> self, Action<SearchEngineListPageFilterOptions<MODEL>> setup)
        {
            var options = new SearchEngineListPageFilterOptions<MODEL>(self.DataSource);
            // Invoked without a null check, so this setup callback is required, unlike the
            // search-string one.
            setup(options);
            options.Setup();
        }

        /// <summary>
        /// Never null: a FilterModel that is not a token collection yields an empty list.
        /// </summary>
        public static IReadOnlyCollection<Token> GetTokens(this DataRequest self) =>
            self.FilterModel as IReadOnlyCollection<Token> ?? new List<Token>().AsReadOnly();

        public static void SetupSearchStringFilter<MODEL>(this ListPageFilterSettings<MODEL> self, Action<SearchStringListPageFilterOptions<MODEL>> setup = null)
        {
            var options = new SearchStringListPageFilterOptions<MODEL>(self.DataSource);
            setup?.Invoke(options);
            options.Setup();
        }

        public static void SetupRemoteFlexFilter<MODEL>(this ListPageFilterSettings<MODEL> self, Action<RemoteListPageFilterOptions<MODEL>> setup)
        {
            var options = new RemoteListPageFilterOptions<MODEL>(self.DataSource);
            setup(options);
            options.Setup();
        }
    }
}
