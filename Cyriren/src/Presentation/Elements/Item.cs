/*
 * Typed item: Model casts the base model to MODEL, and SetupDelegate forwards the base's
 * parameterless setup call with this model.
 */
using System;

namespace Cyriren.Presentation.Elements;

public class Item<MODEL> : Item
{
	public MODEL Model => (MODEL)base.Model;

	public Item(MODEL model)
		: base(model)
	{
	}

	private Action<MODEL> _setupDelegate;
	public new Action<MODEL> SetupDelegate
	{
		get => _setupDelegate;
		set
		{
			if (_setupDelegate == value)
				return;
			_setupDelegate = value;
			base.SetupDelegate = () => value?.Invoke(this.Model);
		}
	}
}
