/*
 * A selector input whose items come from an asynchronously loaded, paged data source. Setting
 * AsyncLoadDelegate passes the caller's loader on to that source.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Elements;

public class Autocomplete<MODEL> : ItemSelectorInput<MODEL>
{
	private Func<DataRequest, Task<List<MODEL>>> _asyncLoadDelegate;


	public Autocomplete(string caption = null) : base(caption, new AutocompleteDataSource<MODEL>())
	{
		this.ValidationRules = new ValidationRulesList<Autocomplete<MODEL>>(this);
	}

	internal AutocompleteDataSource<MODEL> DataSource => (AutocompleteDataSource<MODEL>)base.DataSource;

	public ValidationRulesList<Autocomplete<MODEL>> ValidationRules { get; }

	internal override ValidationRulesList GetValidationRules() => this.ValidationRules;

	public Func<DataRequest, Task<List<MODEL>>> AsyncLoadDelegate
	{
		get => this._asyncLoadDelegate;
		set
		{
			if (this._asyncLoadDelegate == value) return;
			this._asyncLoadDelegate = value;
			// The source gets a wrapper that reads the field on each call, so the loader stored at
			// that moment is the one that runs. A null delegate clears the source's loader.
			this.DataSource.LoadModelsDelegate = this._asyncLoadDelegate == null ? null : (DataRequest x) => this._asyncLoadDelegate(x);
		}
	}
}
internal sealed class AutocompleteDataSource<MODEL> : AsyncDataSource<MODEL>
{
	public AutocompleteDataSource()
	{
		// Paging is switched on from construction, so every autocomplete list is paged by the base
		// source, with 20 as the argument.
		this.EnablePaging(20);
	}
}
