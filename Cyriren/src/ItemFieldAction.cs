/*
 * Each method replaces the owner field's CreateItemPageDelegate, so only the last call takes
 * effect.
 */
using Cyriren.Presentation.Elements;

public class ItemFieldAction<MODEL>
{
	readonly ItemField _owner;

	internal ItemFieldAction(ItemField owner)
	{
		_owner = owner;
	}

	public void ShowItemPage(Func<MODEL, Page> createItemPageDelegate)
	{
		// The value is read when the delegate runs, not now; the cast throws unless the owner is
		// an ItemField<MODEL>.
		_owner.CreateItemPageDelegate = () => createItemPageDelegate(((ItemField<MODEL>)_owner).Value);
	}

	public void ShowItemPage(Func<Page> createItemPageDelegate)
	{
		_owner.CreateItemPageDelegate = () => createItemPageDelegate();
	}

	public void Do(Action action)
	{
		_owner.CreateItemPageDelegate = () =>
		{
			action();
			// Returning null means no page is produced; the action runs on every invocation.
			return null;
		};
	}
}
