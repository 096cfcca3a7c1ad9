/*
 * An element that shows an integer value together with an indicator level. Both setters skip equal
 * values and report each change by property name. Hidden is made public by forwarding to the base
 * element's Hidden.
 */
using System.Diagnostics.CodeAnalysis;

namespace Cyriren.Presentation.Elements
{
	public class IndicatorCounter : Element, Internal.IHidden
	{
		private int _value;
		private IndicatorLevel _indicatorLevel;

		public IndicatorCounter()
		{
		}

		public int Value
		{
			get => this._value;
			set
			{
				if (this._value == value) return;
				this._value = value;
				this.FirePropertyChanged(nameof(Value));
			}
		}
		public IndicatorLevel IndicatorLevel
		{
			get => this._indicatorLevel;
			set
			{
				if (this._indicatorLevel == value) return;
				this._indicatorLevel = value;
				this.FirePropertyChanged(nameof(IndicatorLevel));
			}
		}
		public new bool Hidden
		{
			get => base.Hidden;
			set => base.Hidden = value;
		}
	}
}
