/*
 * An element holding only an indentation level, stored through SetProperty so changes are
 * reported.
 */
namespace Cyriren.Presentation.Elements
{
	internal class Indent : Element
	{
		private int _level;
		public int Level
		{
			get => this._level;
			set => this.SetProperty(ref this._level, value, nameof(Level));
		}
		public Indent()
		{
		}
	}
}
