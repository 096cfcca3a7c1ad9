/*
 * A text element whose properties each store through SetProperty. Beyond display, its Length
 * matters to grid layout: in a single-column cell a positive Length makes GridDefinition set the
 * column to WrapContent and report the largest such Length as MaxCharacters.
 */
using Cyriren.Presentation.Elements.Internal;

using Cyriren.Search;


namespace Cyriren.Presentation.Elements
{
    public class Label : Control, ITextWithStyle
    {
        /// <summary>
        /// Chains to the style constructor, so parameterless and text-only labels start with
        /// TextStyle.Body.
        /// </summary>
        public Label() : this(TextStyle.Body)
        {
            _style = TextStyle.Body;
        }
        public Label(TextStyle style)
        {
            _style = style;
        }
        public Label(string text) : this()
        {
            Text = text;
        }
        public Label(string text, TextStyle style) : this(style)
        {
            Text = text;
        }

        private string _text;

        public string Text
        {
            get { return this._text; }
            set { this.SetProperty(ref this._text, value); }
        }

        private TextStyle _style;

        public virtual TextStyle Style
        {
            get { return this._style; }
            set { this.SetProperty(ref this._style, value); }
        }

        private TextDecoration _textDecoration;

        public TextDecoration TextDecoration
        {
            get { return this._textDecoration; }
            set { this.SetProperty(ref this._textDecoration, value); }
        }

        private string _hint;

        public string Hint
        {
            get { return this._hint; }
            set { this.SetProperty(ref this._hint, value); }
        }

        private TextAlignment _alignment;

        public virtual TextAlignment TextAlignment
        {
            get { return this._alignment; }
            set { this.SetProperty(ref this._alignment, value); }
        }

        private int _lines;

        public virtual int Lines
        {
            get { return this._lines; }
            set { this.SetProperty(ref this._lines, value); }
        }

        /// <summary>
        /// Zero leaves the label sized like any other element in GridDefinition.
        /// </summary>
        private int _length;
        public virtual int Length
        {
            get { return this._length; }
            set { this.SetProperty(ref this._length, value); }
        }

        private bool _hideIfEmpty;

        public bool HiddenIfEmpty
        {
            get { return this._hideIfEmpty; }
            set { this.SetProperty(ref this._hideIfEmpty, value); }
        }

        /// <summary>
        /// A null Text still formats, giving "[Label: Text=]"; text Hello gives "[Label:
        /// Text=Hello]".
        /// </summary>
        public override string ToString()
        {
            return "[Label: Text=" + Text + "]";
        }
    }


}
