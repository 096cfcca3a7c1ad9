using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Поле только для чтения: подпись и текст под ней.
    /// </summary>
    public class TextField : Control, ICaption, ITextWithStyle
    {
        private string _caption;
        private string _text;
        private TextStyle _style;
        private bool _hiddenIfEmpty;

        public TextField() : this(null, null)
        {
        }

        public TextField(string caption, string text = null)
        {
            _caption = caption;
            _text = text;
            _style = TextStyle.Body;
        }

        public string Caption
        {
            get { return this._caption; }
            set { this.SetProperty(ref this._caption, value); }
        }

        public string Text
        {
            get { return this._text; }
            set { this.SetProperty(ref this._text, value); }
        }

        public TextStyle Style
        {
            get { return this._style; }
            set { this.SetProperty(ref this._style, value); }
        }

        /// <summary>
        /// Скрывать поле, когда текст пуст.
        /// </summary>
        public bool HiddenIfEmpty
        {
            get { return this._hiddenIfEmpty; }
            set { this.SetProperty(ref this._hiddenIfEmpty, value); }
        }
    }
}
