/*
 * An icon button with a hint, visibility and an enabled state; each setter raises a property
 * change only when the value actually differs. Its action can be given either as a plain Action or
 * as a Func<Task>, and the two setters keep them linked. Setting ActionDelegate also sets
 * AsyncActionDelegate to a wrapper that runs the action and returns a completed task. Setting
 * AsyncActionDelegate directly clears ActionDelegate, so the two never describe different actions.
 */
using System;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Elements
{
	public class HoverButton : Interactive, Internal.IHint, Internal.IHidden, Internal.IEnabled
	{

		IconType _icon;
		string _hint;
		bool _enabled;
		Action _actionDelegate;
		Func<Task> _asyncActionDelegate;

		/// <summary>
		/// Busy reports this indicator's Active flag.
		/// </summary>
		internal ActivityIndicator ActivityIndicator { get; } = new ActivityIndicator();

		public HoverButton()
		{
			// Enabled starts as true, because the field's default of false would leave new buttons
			// disabled.
			this.Enabled = true;
		}
		public HoverButton(IconType icon)
		{
			this.Enabled = true;
			this.Icon = icon;
		}
		internal bool Internal { get; set; }
		public bool Busy => this.ActivityIndicator.Active;
		public IconType Icon
		{
			get => this._icon;
			set
			{
				if (this._icon == value)
					return;
				this._icon = value;
				this.FirePropertyChanged(nameof(Icon));
			}
		}
		public string Hint
		{
			get => this._hint;
			set
			{
				if (this._hint == value)
					return;
				this._hint = value;
				this.FirePropertyChanged(nameof(Hint));
			}
		}
		public new bool Hidden
		{
			get => base.Hidden;
			set => base.Hidden = value;
		}
		public bool Enabled
		{
			get => this._enabled;
			set
			{
				if (this._enabled == value)
					return;
				this._enabled = value;
				this.FirePropertyChanged(nameof(Enabled));
			}
		}
		public Action ActionDelegate
		{
			get => this._actionDelegate;
			set
			{
				if (this._actionDelegate == value)
					return;

				this._actionDelegate = value;
				this.FirePropertyChanged(nameof(ActionDelegate));

				if (value == null)
				{
					if (this._asyncActionDelegate != null)
					{
						this._asyncActionDelegate = null;
						this.FirePropertyChanged(nameof(AsyncActionDelegate));
					}
				}
				else
				{
					// The wrapper captures this value, so a later ActionDelegate assignment builds
					// a new wrapper instead of changing this one.
					this._asyncActionDelegate = () =>
					{
						value?.Invoke();
						return Task.CompletedTask;
					};
					this.FirePropertyChanged(nameof(AsyncActionDelegate));
				}
			}
		}
		public Func<Task> AsyncActionDelegate
		{
			get => this._asyncActionDelegate;
			set
			{
				if (this._asyncActionDelegate == value)
					return;

				this._asyncActionDelegate = value;
				this.FirePropertyChanged(nameof(AsyncActionDelegate));
				// A directly assigned async delegate replaces any sync one; both change
				// notifications fire in that case.
				if (this._actionDelegate == null)
					return;
				this._actionDelegate = null;
				this.FirePropertyChanged(nameof(ActionDelegate));
			}
		}
	}
}
