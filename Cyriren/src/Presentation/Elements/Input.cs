using System;
using System.Linq.Expressions;

namespace Cyriren.Presentation.Elements
{
	/// <summary>
	/// Абстрактный элемент - поле ввода. Определяет базовую функциональность для элементов ввода информации без типизации.
	/// </summary>
	public abstract class Input : Entry, Internal.IInput, Internal.IActive, Internal.IInputElementInteraction
	{
		/// <summary>
		/// Untyped input field: text is truncated to MaxLength, and DisplayText is derived from
		/// Text through an optional delegate.
		/// </summary>
		string _text;
		int _maxLength;
		string _testRegExp;
		int _maxDisplayLength;
		string _placeholder;
		bool _active;
		Func<string, string> _displayTextDelegate;

		internal Input(string caption) : base(caption)
		{
			// The caption doubles as the initial placeholder.
			this.Placeholder = caption;
		}

		string Internal.IInput.Text
		{
			get => this.Text;
			set => this.Text = value;
		}

		/// <summary>
		/// Текст, введенный в поле.
		/// </summary>
		internal virtual string Text
		{
			get => this._text;
			set
			{
				// Truncation happens before the equality check, so text that only differs past
				// MaxLength counts as unchanged.
				if (value != null && this._maxLength > 0 && value.Length > this._maxLength)
				{
					value = value.Substring(0, this._maxLength);
				}

				if (this._text == value) return;

				// DisplayText is captured before assignment so its notification fires only when
				// the shown text actually changes.
				var prevDisplayText = this.DisplayText;
				this._text = value;
				if (prevDisplayText != this.DisplayText)
				{
					this.FirePropertyChanged(nameof(DisplayText));
				}
				this.FirePropertyChanged(nameof(Text));
			}
		}

		/// <summary>
		/// Максимально возможная длина вводимого значения.
		/// </summary>
		internal int MaxLength
		{
			get => this._maxLength;
			set
			{
				// Negative limits clamp to 0, which means no limit.
				value = value < 0 ? 0 : value;
				if (!this.SetProperty(ref this._maxLength, value, nameof(MaxLength))) return;
				// Reapplying the current text truncates it to the new limit, e.g. "abcdef" becomes
				// "abc" when MaxLength is set to 3.
				this.Text = this._text;
			}
		}
		/// <summary>
		/// Регулярное выражении для проверки вводимого значения.
		/// </summary>
		internal string TestRegExp
		{
			get => this._testRegExp;
			set => this.SetProperty(ref this._testRegExp, value, nameof(TestRegExp));
		}
		/// <summary>
		/// Максимальная длина - сколько символов видно в поле. В случае, если длина меньше, чем максимально вводимое значение, будет использоваться прокрутка текста.
		/// </summary>
		public virtual int MaxDisplayLength
		{
			// Falls back to MaxLength when unset, e.g. MaxDisplayLength 0 with MaxLength 10 gives
			// 10.
			get => (this._maxDisplayLength > 0) ? this._maxDisplayLength : this._maxLength;
			set
			{
				value = value < 0 ? 0 : value;
				this.SetProperty(ref this._maxDisplayLength, value, nameof(MaxDisplayLength));
			}
		}
		/// <summary>
		/// Хинт поля ввода в неактивном режиме
		/// </summary>
		public string Prompting
		{
			get => base.Prompting;
			set => base.Prompting = value;
		}
		/// <summary>
		/// Хинт поля ввода в активном режиме
		/// </summary>
		public string Placeholder
		{
			get => this._placeholder;
			set => this.SetProperty(ref this._placeholder, value, nameof(Placeholder));
		}
		/// <summary>
		/// Вводится ли значение в данный момент. Используется для редактирования значения без отправки его во вьюхи.
		/// </summary>
		public bool Active
		{
			get => this._active;
			set => this.SetProperty(ref this._active, value, nameof(Active));
		}
		/// <summary>
		/// Делегат - преобразователь текста вводимого значения. Позволяет при редактировании видеть на поле не исходный текст, а результат преобразования.
		/// </summary>
		internal Func<string, string> DisplayTextDelegate
		{
			get => this._displayTextDelegate;
			set
			{
				if (this.SetProperty(ref this._displayTextDelegate, value, nameof(DisplayTextDelegate)))
				{
					// The shown text depends on the delegate, so views are told to refetch it.
					this.FirePropertyChanged(nameof(DisplayText));
				}
			}
		}
		/// <summary>
		/// Текст для отображения переданного во Backing для отображения на View.
		/// </summary>
		public string DisplayText => (this.DisplayTextDelegate ?? this.DefaultDisplayTextDelegate)(this.Text);

		string DefaultDisplayTextDelegate(string text)
		{
			return text;
		}

		public override string ToString() => $"[Input: Text={this.Text}, DisplayText={this.DisplayText}]";

		internal Action MoveNextInputDelegate { get; set; }

		internal Action<int, int> SelectTextDelegate { get; set; }

		/// <summary>
		/// Moves the focus to the field on the client; set while the field is bound to a view.
		/// </summary>
		internal Action FocusDelegate { get; set; }

		void Internal.IInputElementInteraction.MoveNextInput()
		{
			this.MoveNextInputDelegate?.Invoke();
		}

	}

	/// <summary>
	/// Базовый класс, который определяет поведение всех полей ввода типизации.
	/// </summary>
	/// <typeparam name="T">Тип вводимого значения</typeparam>
	public abstract class Input<T> : Input
	{
		/// <summary>
		/// Typed input: Value is parsed from Text, and Text is reformatted from Value when editing
		/// is not active.
		/// </summary>
		T _value;
		Func<T, string> _valueFormatter;
		Func<string, T> _parseDelegate;
		Func<T, string> _displayTextDelegate;

		internal Input(string caption, Func<string, T> stringToValue) : base(caption)
		{
			this._parseDelegate = stringToValue;
			// Ending active editing commits the typed text into Value.
			this.PropertyChanged += this.OnActivePropertyChanged;
		}

		void OnActivePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (this.ParseDelegate == null) return;
			if (e.PropertyName == "Active" && !this.Active) {
				var oldValue = this._value;
				var prevDisplayText = this.DisplayText;
				// Parse and reformat happen only after editing ends, so partial text is not parsed
				// mid-typing.
				this._value = this.ParseDelegate(base.Text);
				if (!ValueEquator<T>.IsEquals(oldValue, this._value)) this.FirePropertyChanged(nameof(Value));
				if (prevDisplayText != this.DisplayText) this.FirePropertyChanged(nameof(DisplayText));
				// The text is normalised to the formatted value even when the value is unchanged.
				base.Text = this.ValueFormatter(this._value);
			}
		}

		public T Value {
			get => this._value;
			set  {
				if (ValueEquator<T>.IsEquals(this.Value, value)) return;
				var prevDisplayText = this.DisplayText;
				this._value = value;
				this.FirePropertyChanged(nameof(Value));
				if (prevDisplayText != this.DisplayText) this.FirePropertyChanged(nameof(DisplayText));
				// Keeps the text in step with a programmatically set value.
				base.Text = this.ValueFormatter(this._value);
			}
		}
		internal override object GetValue() {
			// The default value of T is reported as null, so 0 for int reads as no value.
			if (ValueEquator<T>.IsEquals(this.Value, default(T))) return null;
			return this.Value;
		}
		internal override void SetValue(object value) {
			T val;
			// Values of another type, and null, reset the field to default(T).
			if (value != null && value is T) val = (T)value;
			else {
				this.Value = default(T);
				return;
			}
			this.Value = val;
		}
		internal override bool IsValueEquals(object oldValue, object newValue) {
			if (oldValue == null && newValue == null) return true;
			if (oldValue == null || newValue == null) return false;
			return ValueEquator<T>.IsEquals((T)oldValue, (T)newValue);
		}
		internal override string Text
		{
			get => base.Text;
			set
			{
				if (value != null && this.MaxLength > 0 && value.Length > this.MaxLength) {
					value = value.Substring(0, this.MaxLength);
				}
				if (base.Text == value) return;

				var oldValue = this._value;
				base.Text = value;
				// While editing, only the text changes; Value waits until Active turns off.
				if (this.Active) {
					return;
				}
				var prevDisplayText = this.DisplayText;
				this._value = this.ParseDelegate(base.Text);
				if (prevDisplayText != this.DisplayText) this.FirePropertyChanged(nameof(DisplayText));
				if (!ValueEquator<T>.IsEquals(oldValue, this._value)) {
					this.FirePropertyChanged(nameof(Value));
					// Reformatting runs only when the parsed value differs, so equal values keep
					// the text as typed.
					base.Text = this.ValueFormatter(this._value);
				}
			}
		}

		/// <summary>
		/// Метод - преобразователь значения Value в строковое представление. Значения подставляется в поле при отключении режима ввода.
		/// </summary>
		public Func<T, string> ValueFormatter
		{
			get => this._valueFormatter ?? DefaultValueFormatter;
			set
			{
				if (this._valueFormatter == value) return;
				this._valueFormatter = value;
				this.FirePropertyChanged(nameof(ValueFormatter));
				// The text is reformatted at once so it matches the new formatter.
				base.Text = this.ValueFormatter(this._value);
			}
		}
		/// <summary>
		/// Метод - преобразователь текста поля в значение Value.
		/// </summary>
		public Func<string, T> ParseDelegate
		{
			get => this._parseDelegate;
			set {
				// Null is rejected because the text setter calls the parse delegate without a null
				// check.
				if (value == null) throw new ArgumentNullException();
				if (this._parseDelegate == value) return;
				this._parseDelegate = value;
				this.FirePropertyChanged(nameof(ParseDelegate));
				var oldValue = this._value;
				// Reparses the current text with the new rule.
				this._value = this.ParseDelegate(this.Text);
				if (!ValueEquator<T>.IsEquals(oldValue, this._value))
				{
					this.FirePropertyChanged(nameof(Value));
					this.FirePropertyChanged(nameof(DisplayText));
				}
			}
		}

		static string DefaultValueFormatter(T value)
		{
			return value?.ToString();
		}
		/// <summary>
		/// Делегат - преобразователь значения Value в DisplayText для Backing и View. Значение по умолчанию, значение по умолчанию - тот же ValueFormatter.
		/// </summary>
		public Func<T, string> DisplayTextDelegate
		{
			get => this._displayTextDelegate ?? DefaultGetDisplayText;
			set
			{
				this._displayTextDelegate = value;
				// The untyped base delegate ignores the raw text and formats the current Value
				// instead.
				base.DisplayTextDelegate = (x) => (this._displayTextDelegate ?? this.DefaultGetDisplayText)(this.Value);
			}
		}
		string DefaultGetDisplayText(T value)
		{
			return this.ValueFormatter(value);
		}


		public override string ToString() => $"[Input: Value={this.Value}, DisplayText={this.DisplayText}]";
	}
}
