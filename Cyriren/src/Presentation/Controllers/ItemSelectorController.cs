/*
 * Keeps an item selector's value item, busy flag and search filter in step with its properties.
 * Bind tracks Value, Active, SearchPattern and the data source's loading state. Pattern changes go
 * through DoSearch to Search, which debounces with a cancellation source that each call replaces,
 * then copies the pattern into the data source filter. Leaving the active state is debounced by
 * 100 ms. OnActiveStateChanged then compares the value and text with the _oldValue and _oldText
 * snapshot taken on activation, and either keeps them, clears them, or builds a new value from the
 * typed text.
 */
namespace Cyriren.Presentation.Controllers
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading;
    using System.Threading.Tasks;
    using Cyriren.Presentation.Elements;

    class ItemSelectorController : ElementController<ItemSelectorInput>
    {
        /// <summary>
        /// Each Search call cancels the source stored here and stores a fresh one, so a delayed
        /// search applies its pattern only if no later Search ran during its delay.
        /// </summary>
        CancellationTokenSource _sceduledSearchCancellation = null;

        /// <summary>
        /// Value and Text captured when the element becomes active; deactivation compares against
        /// them.
        /// </summary>
        object _oldValue;
        string _oldText;
        /// <summary>
        /// True while a delayed OnActiveStateChanged is pending, so further Active changes within
        /// those 100 ms start no second run.
        /// </summary>
        volatile bool _scheduled;

        /// <summary>
        /// UpdateValueItem runs once more after a 10 ms delay, in addition to the runs triggered
        /// through tracking Value.
        /// </summary>
        protected override async void Bind()
        {
            Track(() => Element.Value, UpdateValueItem);

            Track(() => Element.Active, ScheduleActiveStateChangedDelegate);

            Track(() => Element.SearchPattern, DoSearch);

            Track(() => Element.ItemsView.DataSource.IsLoading, UpdateBusyState);
            UpdateBusyState();

            // Uses the same "EmptyPattern" key that DoSearch shows and hides.
            if (Element.SearchPattern.IsNullOrEmpty())
                Element.BusyIndicator.Hide("EmptyPattern");

            await Task.Delay(10);

            UpdateValueItem();
        }

        void UpdateBusyState()
        {
            var dataSource = Element.ItemsView.DataSource;

            // Busy is set only while the source is both loading and refreshing;
            // ItemsCollectionViewPagingController treats loading without refreshing as a page
            // load.
            if (dataSource.IsLoading && dataSource.IsRefreshing)
                Element.Busy = true;
            else
                Element.Busy = false;
        }

        void OnActiveStateChanged()
        {
            if(Element.Active)
            {
                _oldText = Element.Text;
                _oldValue = Element.Value;
            }
            else
            {
                // With a non-null value, nothing changes if value and text are both unchanged, or
                // if both changed (a different item was picked with its own text); only a change
                // to one of them falls through.
                if (Element.Value != null)
                {
                    if (Element.IsEquals(Element.Value, _oldValue) && _oldText == Element.Text)
                        return;

                    if (!Element.IsEquals(Element.Value, _oldValue) && _oldText != Element.Text)
                        return;
                }

                // From here a null value, or a text edited without picking an item, is turned into
                // a new value built from the text, or both are cleared when that cannot be done.
                if (Element.BuildNewValueDelegate == null)
                {
                    Element.Value = null;
                    Element.Text = null;
                    return;
                }

                var newValue = Element.BuildNewValueDelegate(Element.Text);

                if(newValue == null)
                {
                    Element.Value = null;
                    Element.Text = null;
                    return;
                }

                Element.SetNewValue(newValue);
            }
        }

        /// <summary>
        /// The handler reads Element.Active after the delay, so it sees the state at the end of the
        /// window rather than at the first change.
        /// </summary>
        async void ScheduleActiveStateChangedDelegate()
        {
            if (_scheduled)
                return;

            _scheduled = true;
            await Task.Delay(100);
            _scheduled = false;

            OnActiveStateChanged();
        }

        void DoSearch()
        {
            // A null pattern is treated as empty.
            var pattern = Element.SearchPattern ?? string.Empty;

            if (pattern == string.Empty)
            {
                // Clearing the pattern resets the filter immediately, without the start delay.
                Element.BusyIndicator.Hide("EmptyPattern");
                Search(false);
            }
            else
            {
                Element.BusyIndicator.ShowAndEnable("EmptyPattern");

                // A pattern below the minimum keeps the indicator shown but leaves the filter
                // unchanged; for example, with MinPatternLength 3, "ab" returns here.
                if (pattern.Length < Element.MinPatternLength)
                    return;

                Search(true);
            }
        }

        async void Search(bool withDelay)
        {
            var cancel = _sceduledSearchCancellation;
            cancel?.Cancel();
            _sceduledSearchCancellation = cancel = new CancellationTokenSource();

            if (withDelay)
            {
                if (Element.StartSearchDelay.TotalMilliseconds > 0)
                    await Task.Delay(Element.StartSearchDelay);
            }

            // The pattern is read from the element when it is applied, so it is the latest value,
            // not the one present when Search was called.
            if (cancel.IsCancellationRequested)
                return;

            Element.DataSource.Filtering.SearchPattern = Element.SearchPattern;
        }

        /// <summary>
        /// ValueItem is the Item that wraps Value; it reuses a matching item already in the view,
        /// otherwise builds one.
        /// </summary>
        void UpdateValueItem()
        {
            if (Element.Value == null)
            {
                Element.ValueItem = null;
                return;
            }

            // In combobox mode, a value the view's data source reports as a new object is rejected
            // by clearing Value.
            if (Element.ComboboxMode && Element.ItemsView.DataSource.IsNewObject(Element.Value))
            {
                Element.Value = null;
                return;
            }

            if (Element.ValueItem?.Model == Element.Value)
                return;

            var prevValue = Element.Value;
            var item = Element.ItemsView.Items.OfType<Item>().FirstOrDefault(x => x.Model == prevValue);

            if (item == null)
                item = Element.ItemsView.BuildItem(Element.Value, false);

            Element.ValueItem = item;
        }
    }
}
