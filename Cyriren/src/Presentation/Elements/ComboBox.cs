/*
 * Two drop-down selectors over an in-memory collection with paging turned off: a generic one for
 * any model type and a plain string one. For enum models, the generic box fills its items with all
 * enum values and shows their names through the enum helper. For other types, the list text comes
 * from ValueFormatter when one is set, and from ToString otherwise. Both read Items as a fresh
 * array built from the source collection, and each keeps its own typed validation rules.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace Cyriren.Presentation.Elements
{
	public class ComboBox<MODEL> : ItemSelectorInput<MODEL>, Internal.IDropDown
	{
		public ComboBox(string caption = null) : base(caption, new CollectionDataSource<MODEL>())
		{
			if (EnumHelper<MODEL>.IsEnum) {
				this.Items = EnumHelper<MODEL>.Values;
				// Null maps to null text, so an empty selection shows no enum name.
				this.ValueFormatter = (MODEL x) => (x != null) ? EnumHelper<MODEL>.GetName(x) : null;
				this.ItemsView.ConvertModelToStringDelegate = (object x) => (x != null) ? EnumHelper<MODEL>.GetName((MODEL)x) : null;
			} else {
				// The lambda reads ValueFormatter on every call, so a formatter assigned after
				// construction still changes the list text.
				this.ItemsView.ConvertModelToStringDelegate =
					(object x) =>
					{
						if (x == null) return null;
						if (this.ValueFormatter == null) return x?.ToString();
						return this.ValueFormatter((MODEL)x);
					};
			}
			// The whole collection is shown at once, with no paging.
			this.DataSource.Data.DisablePaging();
			this.ValidationRules = new ValidationRulesList<ComboBox<MODEL>>(this);
		}


		internal CollectionDataSource<MODEL> DataSource => (CollectionDataSource<MODEL>)base.DataSource;

		public ValidationRulesList<ComboBox<MODEL>> ValidationRules { get; }

		internal override ValidationRulesList GetValidationRules() => this.ValidationRules;
		
		public MODEL[] Items
		{
			get => DataSource.Source.ToArray();
			set => DataSource.Source.ReplaceItems(value);
		}
	}
	public class ComboBox : ItemSelectorInput<string>, Internal.IDropDown
	{
		public ComboBox(string caption = null) : base(caption, new CollectionDataSource<string>())
		{
			this.DataSource.Data.DisablePaging();
			this.ValidationRules = new ValidationRulesList<ComboBox>(this);
		}

		internal CollectionDataSource<string> DataSource => (CollectionDataSource<string>)base.DataSource;

		public ValidationRulesList<ComboBox> ValidationRules { get; }

		internal override ValidationRulesList GetValidationRules() => this.ValidationRules;
		
		public string[] Items
		{
			get => DataSource.Source.ToArray();
			// A null array empties the list instead of throwing.
			set { DataSource.Source.Clear(); DataSource.Source.AddRange(value ?? Array.Empty<string>()); }
		}
	}
}
