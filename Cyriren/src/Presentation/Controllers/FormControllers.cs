/*
 * Controllers for form pages and their inputs. ReplaceBy syncs a list to a new item list by Key.
 * The form page controllers fill default content from the page's element properties, show or hide
 * parts while the page is loading or empty, add rules from validation attributes to entries, and
 * re-run entry validation when values or the model change. ItemSelectorInputController ties the
 * input's text, search pattern, selected item and active state to its value and data source.
 * MultiValueAutocompleteController shows the collected values as items and appends each value
 * chosen in a rebuilt input to Value.
 */
using Cyriren.Presentation.Controllers;
using Cyriren.Presentation.Elements;
using Cyriren.Search;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Controllers
{
	internal static class ListExtensions
	{
		/// <summary>
		/// Makes self match items by Key in two passes. The remove pass drops every element whose
		/// Key is absent from items, stepping i back so the shifted element is checked. The add
		/// pass walks items by position and, when position i holds a different Key, removes a later
		/// element with that Key and inserts the new item at i. An element already in the right
		/// place keeps its old object. Example: self [A,B,C] and items [C,A]: remove gives [A,C],
		/// then C is moved to 0, giving [C,A].
		/// </summary>
		public static void ReplaceBy<T>(this IList<T> self, IList<T> items) where T: Element
		{
			(self as BatchObservableCollection<T>)?.BeginUpdate();
			// EndUpdate runs in finally, so a batch collection's update is closed even if a step
			// throws.
			try
			{
				//straightforward remove
				for (int i = 0; i < self.Count; i++)
				{
					T old = self[i];
					bool missing = true;
					for (int j = 0; j < items.Count; j++)
					{
						if (items[j].Key == old.Key) { missing = false; break; }
					}
					if (missing) { self.RemoveAt(i); i--; }
				}
				//straightforward add/update
				for (int i = 0; i < items.Count; i++)
				{
					T newItem = items[i];
					if (i >= self.Count || self[i].Key != newItem.Key)
					{
						var hackPos = -1;
						for (int j = i + 1; j < self.Count; j++)
						{
							if (self[j].Key == newItem.Key) { hackPos = j; break; }
						}
						if (hackPos > i) { self.RemoveAt(hackPos); }
						self.Insert(i, newItem);
					}
				}
			}
			finally
			{
				(self as BatchObservableCollection<T>)?.EndUpdate();
			}
		}
	}

	[RunsAfterAll]
	class FormPageDefaultLayoutController: Controller<FormPage>
	{
		protected override void Start()
		{
			// Content is only generated when empty, so content filled before Start is kept.
			if (Element.Content.Count == 0)
			{
				Element.Content.AddRange(GetElements());
			}
		}

		/// <summary>
		/// Reads each property through its getter and yields the value if it is an allowed layout
		/// element. Results come in the order GetAllDeclaredPropertiesEx returns them.
		/// </summary>
		private IEnumerable<Element> GetElements()
		{
			var properties = Element.GetType().GetAllDeclaredPropertiesEx();
			foreach (var property in properties)
			{
				var get = property.GetMethod!;
				if (get == null) continue;
				var result = get.Invoke(Element, null) as Element;
				if (AllowedForFormLayout(result)) yield return result!;
			}
		}

		bool AllowedForFormLayout(Element? element)
		{
			if (element == null) return false;
			// An element that already has a Parent is left out so it is not placed twice.
			if (element.Parent != null) return false;
			if
			(
				element is Elements.Internal.ICaption ||
				element is Label ||
				element is Separator ||
				element is ContainerWithLayout ||
				element is BadgesCollection ||
				element is CalendarNavigator
			) return true;
			return false;
		}
	}

	class FormPageLoadingIndicatorController: Controller<FormPage>
	{
		/// <summary>
		/// Each show/hide call passes one of these keys, naming whether loading or emptiness caused
		/// it.
		/// </summary>
		static readonly string LOADING = "LOADING";
		static readonly string EMPTY = "EMPTY";

		protected override void Start()
		{
			InvokeAndTrack(() => Element.Empty, UpdateEmptyVisibility);

			// Empty is tracked on every form page, but IsLoading only on edit and view pages.
			if (!(Element is EditFormPage) && !(Element is ViewFormPage)) return;

			InvokeAndTrack(() => Element.IsLoading, UpdateContentVisibility);
		}

		private void UpdateContentVisibility()
		{
			Element.EmptyContent.HideIfTrueOrShow(Element.IsLoading, LOADING);
			foreach (Element sticker in Element.Stickers)
			{
				sticker.HideIfTrueOrShow(Element.IsLoading, LOADING);
			}
			Element.HeaderActionPanel?.HideIfTrueOrShow(Element.IsLoading, LOADING);
			Element.FooterActionPanel?.HideIfTrueOrShow(Element.IsLoading, LOADING);
		}

		private void UpdateEmptyVisibility()
		{
			// The empty placeholder is shown when Empty, while stickers and action panels are
			// shown only when not Empty.
			Element.EmptyContent.ShowIfTrueOrHide(Element.Empty, EMPTY);
			foreach (Element sticker in Element.Stickers)
			{
				sticker.ShowIfTrueOrHide(!Element.Empty, EMPTY);
			}
			Element.HeaderActionPanel?.ShowIfTrueOrHide(!Element.Empty, EMPTY);
			Element.FooterActionPanel?.ShowIfTrueOrHide(!Element.Empty, EMPTY);
		}
	}

	class FormPageValidationAttributesController: Controller<FormPage>
	{
		protected override void Start()
		{
			var properties = Element.GetType().GetAllDeclaredPropertiesEx();
			
			foreach (var property in properties)
			{
				// Only properties typed as Entry whose getter returns a non-null Entry get
				// attribute rules.
				if(!property.PropertyType.Is(typeof(Entry))) continue;

				var get = property.GetMethod!;
				if (get == null) continue;
				var result = get.Invoke(Element, null) as Entry;
				if(result == null) continue;

				var attributes = property.GetCustomAttributes<ValidationAttribute>();
				foreach(var attr in attributes)
				{
					var rule = attr.ValidationRule;
					if(rule == null) continue;

					if (attr is RequiredAttribute)
					{
						// Required rules go to the front of the list and the others are appended.
						// Two required rules would end up in reverse attribute order.
						result.GetValidationRules()?.Insert(0, rule);
					}
					else
					{
						result.GetValidationRules()?.Add(rule);
					}
				}
			}
		}
	}

	class ValidatableFormController: Controller<FormPage>
	{
		/// <summary>
		/// Entries this controller is subscribed to, kept separately so the same handlers can be
		/// removed after Element.Entries changes.
		/// </summary>
		List<Entry> _entries = new List<Entry>();
		bool _scheduled = false;

		protected override bool CanStart => Element is Elements.Internal.IValidatableForm;

		protected override void Start()
		{
			if (Element is Elements.Internal.IModelBasedElement modelBased)
			{
				var modelElement = modelBased.Instance;
				Track(() => modelElement.Model, ScheduleValidateEntries);
			}

			Track(Element.Entries, UpdateSubscribtions);
			UpdateSubscribtions();
		}

		protected override void Finish()
		{
			Unsubscribe();
			base.Finish();
		}

		private void UpdateSubscribtions()
		{
			// Detaching first keeps an entry from getting the handler twice when the list is
			// rebuilt.
			Unsubscribe();
			_entries.AddRange(Element.Entries);
			foreach (var entry in _entries)
			{
				entry.PropertyChanged += OnEntryChanged;
			}
			ScheduleValidateEntries();
		}

		private void Unsubscribe()
		{
			foreach (var entry in _entries)
			{
				entry.PropertyChanged -= OnEntryChanged;
			}
			_entries.Clear();
		}

		private void OnEntryChanged(object? sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(Entry.Value))
			{
				ScheduleValidateEntries();
			}
		}

		/// <summary>
		/// Merges bursts of changes into one validation. The first call sets _scheduled and yields,
		/// and calls made before it resumes return at once. After resuming, validation is skipped
		/// if Element is null or a model-based form has no model.
		/// </summary>
		async void ScheduleValidateEntries()
		{
			if (_scheduled) return;
			_scheduled = true;
			await Task.Yield();
			_scheduled = false;
			if (Element == null) return;
			if (Element is Elements.Internal.IModelBasedElement me && me.Instance.Model == null) return;
			Element.ValidateEntries(InvalidVisualState.Instruction);
		}
	}

	class ItemSelectorInputController: Controller<ItemSelectorInput>
	{
		const string ACTIVE_STATE_VISIBILITY_RULE = "active state";
		const string ITEMS_COUNT_VISIBILITY_RULE = "items count";

		bool _sheduledProcessActiveState = false;

		object? _oldValue;
		string? _oldText;

		protected override void Start()
		{
			Track(() => Element.ItemsView.SelectedItemIndex, UpdateValue);
			Track(() => Element.Active, ScheduleProcessActiveState);
			// Text is copied into SearchPattern, so typing goes through DoSearch.
			Track(() => Element.Text, () => Element.SearchPattern = Element.Text);
			Track(() => Element.SearchPattern, DoSearch);
			Track(Element.ItemsView.Items, OnItemsCollectionChanged);
			Track(() => Element.ItemsView.DataSource.IsLoading, UpdateBusyState);
			UpdateItemsVisibilityBasedOnCount();
			ProcessActiveState();
		}

		/// <summary>
		/// Set while UpdateValue writes the value, so DoSearch and nested UpdateValue calls made in
		/// that time return early.
		/// </summary>
		bool _updatingValue = false;

		void UpdateBusyState()
		{
			var dataSource = Element.DataSource;
			// Busy is true only when the source is both loading and refreshing.
			if (dataSource.IsLoading && dataSource.IsRefreshing)
			{
				Element.Busy = true;
			}
			else
			{
				Element.Busy = false;
			}
		}

		/// <summary>
		/// The data source is started at once on every call while Active. Processing the state
		/// waits 150 ms, and calls made during the wait are merged into one.
		/// </summary>
		async void ScheduleProcessActiveState()
		{
			if (Element.Active)
			{
				Element.DataSource.Start();
			}
			if (_sheduledProcessActiveState) return;
			_sheduledProcessActiveState = true;
			await Task.Delay(150);
			_sheduledProcessActiveState = false;
			ProcessActiveState();
		}

		/// <summary>
		/// On activation, the text and value are saved. On deactivation with a non-null value,
		/// nothing is done if both or neither changed. Otherwise a value is built from the text, or
		/// cleared. Example: the user typed over a selected item's text, so the value is the same
		/// but the text differs, and a new value is built.
		/// </summary>
		void ProcessActiveState()
		{
			if (Element.Active)
			{
				_oldText = Element.Text;
				_oldValue = Element.Value;
				Element.ItemsView.ShowAndEnable(ACTIVE_STATE_VISIBILITY_RULE);
			}
			else
			{
				Element.ItemsView.Hide(ACTIVE_STATE_VISIBILITY_RULE);

				if (Element.Value != null)
				{
					if (Element.IsValueEquals(Element.Value, _oldValue) && _oldText == Element.Text) return;
					if (!Element.IsValueEquals(Element.Value, _oldValue) && _oldText != Element.Text) return;
				}

				if (Element.BuildNewValueDelegate == null)
				{
					Element.Value = null;
				}
				else
				{
					var newValue = Element.BuildNewValueDelegate.Invoke(Element.Text);
					if (newValue == null)
					{
						Element.Value = null;
					}
					else
					{
						Element.SetNewValue(newValue);
					}
				}
			}
		}
	
		void DoSearch()
		{
			//When selecting an item, SearchPattern is updated based on Text (via {:list-item caption="{text}"}), which triggers a search. 
			//Temporarily blocking the change event to avoid that
			if (_updatingValue)
			{
				_oldText = Element.Text;
				_oldValue = Element.Value;
				return;
			}

			// An empty pattern searches at once. A shorter one is ignored: with MinPatternLength
			// 3, "ab" is skipped and "abc" searches.
			var pattern = Element.SearchPattern ?? string.Empty;
			if (pattern == string.Empty) { Search(); return; }
			if (pattern.Length < Element.MinPatternLength) return;
			
			Search();
		}

		void Search()
		{
			Element.DataSource.Filtering.SearchPattern = Element.SearchPattern;
		}

		void UpdateValue()
		{
			if (_updatingValue) return;

			_updatingValue = true;
			try
			{
				// The return still runs finally, so the flag is reset.
				if (Element.ItemsView.SelectedItemIndex == null) return;
				var value = Element.ItemsView.SelectedItemModel;
				Element.SetValue(value);
				// Clearing the selection happens while the flag is set, so any UpdateValue call it
				// sets off returns early.
				Element.ItemsView.SelectedItemIndex = null;

				// The saved snapshot makes a later deactivation see the text and value as
				// unchanged.
				_oldText = Element.Text;
				_oldValue = Element.Value;
			}
			finally
			{
				_updatingValue = false;
			}
		}

		void OnItemsCollectionChanged(IReadOnlyList<CollectionChange> changes)
		{
			UpdateItemsVisibilityBasedOnCount();
		}

		void UpdateItemsVisibilityBasedOnCount()
		{
			// Uses its own rule key, so an empty list hides the items view whatever the active
			// state does.
			if (Element.ItemsView.Items.Count == 0)
			{
				Element.ItemsView.Hide(ITEMS_COUNT_VISIBILITY_RULE);
				return;
			}
			Element.ItemsView.ShowAndEnable(ITEMS_COUNT_VISIBILITY_RULE);
		}
	}

	class MultiValueAutocompleteController: Controller<MultiValueAutocomplete>
	{
		/// <summary>
		/// The input whose PropertyChanged this controller handles, and null when none.
		/// </summary>
		ItemSelectorInput? _oldInput;

		protected override void Start()
		{
			var dataSource = new CollectionDataSource<object>();
			Element.ItemsView.DataSource = dataSource;
			// Paging is off, so every collected value is shown as an item.
			dataSource.Data.DisablePaging();
			Element.ItemsView.RegisterItemBuilder(typeof(object), x =>
			{
				// Falls back to a SimpleItem when the input or its items view is gone.
				return Element?.Input?.ItemsView?.BuildItem(x) ?? new SimpleItem(x); //it may encounter already disposed by ItemsChip object
			});
			Element.RefreshDelegate = Refresh;
			Track(() => Element.Value, Refresh);
			Track(() => Element.Readonly, Refresh);
			Track(() => Element.ValuesCountLimit, Refresh);
			Refresh();
			Element.ItemsView.Parent = Element;
		}

		protected override void Finish()
		{
			Unsubscribe();
			base.Finish();
		}

		/// <summary>
		/// Detaches from the old input, copies Value into the item source (null gives an empty
		/// list), and builds a new input. The input is hidden when Readonly, or when a positive
		/// limit is reached: with limit 3 and 3 values it is hidden, and limit 0 never hides it.
		/// </summary>
		void Refresh()
		{
			Unsubscribe();
			var source = (Element.ItemsView.DataSource as CollectionDataSource<object>)!.Source;
			var values = new List<object>(((Element.Value ?? new object[0]) as IEnumerable)!.Cast<object>());
			source.ReplaceItems(values);
			Element.Input = Element.BuildInput();
			if (Element.Input == null) return;
			Element.Input.Hidden = Element.Readonly || Element.ValuesCountLimit > 0 && source.Count >= Element.ValuesCountLimit;
			Subscribe();
		}

		void Unsubscribe()
		{
			if (_oldInput == null) return;
			_oldInput.PropertyChanged -= OnInputPropertyChanged;
			// Clearing the field lets Subscribe attach to the next input.
			_oldInput = null;
		}

		void Subscribe()
		{
			if (_oldInput != null) return;
			_oldInput = Element.Input;
			if (Element.Input == null) return;
			Element.Input.PropertyChanged += OnInputPropertyChanged;
			// SetupInput sets Value to null after the handler is attached. CollectInputValue
			// returns on a null value, so nothing is added.
			SetupInput();
		}

		void OnInputPropertyChanged(object? sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(ItemSelectorInput.Value))
			{
				CollectInputValue();
				// The input is kept active after a value is taken, so more values can be chosen.
				Element.Input!.Active = true;
			}
		}

		void SetupInput()
		{
			Element.Input!.MaxLength = int.MaxValue;
			Element.Input.Caption = null;
			Element.Input.Value = null;
		}

		void CollectInputValue()
		{
			if (Element.Input!.Value == null) return;
			var inputValue = Element.Input.Value;
			// The input's own clearing is not collected: a number input reads its cleared value as 0.
			Element.Input.PropertyChanged -= OnInputPropertyChanged;
			Element.Input.Value = null;
			Element.Input.PropertyChanged += OnInputPropertyChanged;
			// A new list is assigned, so Value gets a new reference rather than a changed old one.
			var list = new List<object>((Element.Value as IEnumerable)?.Cast<object>() ?? Array.Empty<object>());
			list.Add(inputValue);
			Element.Value = list;
		}
	}
}
