/*
 * Provides the text input used to type tokens into the token filter panel, and the selector that
 * lists the tokens of one token type. The input shows a busy indicator while Busy is true, keeps
 * its value as text, and hands committing, cancelling and searching to delegates. A selector shows
 * its tokens through an items view bound to its own Tokens collection and commits picked tokens
 * into the parent filter panel.
 */
using System;

namespace Cyriren.Presentation.Elements
{
    sealed class SearchTokenAutocomplete : TextInput
    {
        bool _busy = false;
        int _minPatternLength = 0;

        public ActivityIndicator BusyIndicator { get; } = new ActivityIndicator();

        TimeSpan _searchDelay = TimeSpan.Zero;
        
        public SearchTokenAutocomplete() : base()
        {
            Placeholder = "Введите поисковый запрос";
            MaxLength = int.MaxValue;
            DataSource = new TokenAutocompleteDataSource();
        }

        /// <summary>
        /// Null unless the input's parent is a FlexFilterPanel, which sets itself as parent in its
        /// constructor.
        /// </summary>
        public FlexFilterPanel SearchPanel => Parent as FlexFilterPanel;

        public TokenAutocompleteDataSource DataSource { get; private set; }

        public bool Busy
        {
            get => _busy;
            internal set
            {
                // The indicator is started or stopped only on a real change, so repeated
                // assignments do not restart it.
                if (_busy == value)
                    return;

                _busy = value;

                if (_busy)
                    BusyIndicator.StartLoad();
                else
                    BusyIndicator.StopLoad();

                FirePropertyChanged(nameof(Busy));
            }
        }

        public TimeSpan StartSearchDelay
        {
            get => _searchDelay;
            set
            {
                if (_searchDelay == value)
                    return;

                _searchDelay = value;
                FirePropertyChanged(nameof(StartSearchDelay));
            }
        }

        public int MinPatternLength
        {
            get => _minPatternLength;
            set
            {
                if (_minPatternLength == value)
                    return;

                _minPatternLength = value;
                FirePropertyChanged(nameof(MinPatternLength));
            }
        }

        internal override object GetValue()
        {
            return Text;
        }

        internal override void SetValue(object value)
        {
            Text = value?.ToString();
        }

        /// <summary>
        /// Compares string forms, so 5 and "5" count as equal and two nulls are equal, while null
        /// and an empty string are not.
        /// </summary>
        internal override bool IsValueEquals(object oldValue, object newValue)
        {
            return oldValue?.ToString() == newValue?.ToString();
        }

        public Action<Token> CommitDelegate { get; set; }
        public Action CancelDelegate { get; set; }
        public Action SearchDelegate { get; set; }
    }

    class SearchTokenSelector : Control, Internal.IHint
    {
        class TokenItem : Item<Token>
        {
            public Label Content { get; } = new Label();

            public TokenItem(Token model) : base(model)
            {
                Layout = Content;
            }

            /// <summary>
            /// Falls back to a fixed caption when the model or its text is null.
            /// </summary>
            protected override void Setup() => Content.Text = Model?.Text ?? "Без названия";
        }

        internal sealed override bool IsContainer => true;

        public SearchTokenSelector(TokenType type)
        {
            // A type is required because both the selector's caption and its Type come from it.
            if (type == null)
                throw new ArgumentNullException(nameof(type));

            Text = type.Text;
            Type = type;

            ItemsView.Parent = this;

            // Tokens is created as a BatchObservableCollection by its initializer, so this cast
            // yields that same instance and the view's source is the selector's own collection.
            var dataSource = new CollectionDataSource<Token>(Tokens as BatchObservableCollection<Token>);
            ItemsView.DataSource = dataSource;
            {
                ItemsView.RegisterItemBuilder<Token>(x => new TokenItem(x));
            }
        }

        internal ItemsView ItemsView { get; } = new ItemsView();

        /// <summary>
        /// Adds a token built by a picker of this selector to the filter panel; false when the
        /// selector is outside a panel or the panel already has an equal token.
        /// </summary>
        internal bool CommitToken(Token token) => (Parent as FlexFilterPanel)?.AddToken(token) ?? false;

        public TokenType Type { get; }
        /// <summary>
        /// Declared as ObservableCollection but created as BatchObservableCollection, which the
        /// constructor relies on.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Token> Tokens { get; } = new BatchObservableCollection<Token>();

        string _text;
        public string Text
        {
            get => _text;
            set
            {
                if (_text == value)
                    return;

                _text = value;
                FirePropertyChanged(nameof(Text));
            }
        }

        string _hint;
        public string Hint
        {
            get => _hint;
            set
            {
                if (_hint == value)
                    return;

                _hint = value;
                FirePropertyChanged(nameof(Hint));
            }
        }
    }
}
