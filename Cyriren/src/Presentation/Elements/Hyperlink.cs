/*
 * A clickable link control with a caption, text, url and underline flag, each stored through
 * SetProperty so that changes are reported. A hit through the interactive interface calls
 * ActionDelegate if one is set and otherwise does nothing.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Cyriren.Presentation.Elements
{
	public class Hyperlink : Control, Internal.IText, Internal.ICaption, Internal.IInteractive
	{
		string _caption;
		string _text;
		string _url;
		bool _underline;
		Action _actionDelegate;

		public Hyperlink(string caption = null)
		{
			this._caption = caption;
			// Links start underlined until Underline is set to false.
			this._underline = true;
		}

		public string Caption
		{
			get => this._caption;
			set => this.SetProperty(ref this._caption, value, nameof(Caption));
		}
		public string Text
		{
			get => this._text;
			set => this.SetProperty(ref this._text, value, nameof(Text));
		}
		public string Url
		{
			get => this._url;
			set => this.SetProperty(ref this._url, value, nameof(Url));
		}
		public bool Underline
		{
			get => this._underline;
			set => this.SetProperty(ref this._underline, value, nameof(Underline));
		}
		public Action ActionDelegate
		{
			get => this._actionDelegate;
			set => this.SetProperty(ref this._actionDelegate, value, nameof(ActionDelegate));

		}

		void Internal.IInteractive.Hit() => this._actionDelegate?.Invoke();
	}
}
