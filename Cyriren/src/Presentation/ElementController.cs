/*
 * Obsolete adapter over Controller that maps CanBind to CanStart and Bind to Start, and runs
 * Unbind before the base Finish. The sealed overrides leave subclasses only the Bind-named
 * members.
 */
using System;
using Cyriren.Presentation.Bindings;

namespace Cyriren.Presentation;

[Obsolete("Используйте класс Controller")]
public abstract class ElementController<ELEMENT>: Controller<ELEMENT>
{
	protected ElementController()
	{
		
	}
	
	protected override sealed bool CanStart => CanBind;
	
	protected virtual bool CanBind => true;

	protected abstract void Bind();

	protected sealed override void Start()
	{
		Bind();
	}
    
	protected sealed override void Finish()
	{
		Unbind();
		base.Finish();
	}

	protected virtual void Unbind()
	{
	}
}
