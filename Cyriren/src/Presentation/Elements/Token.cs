using System;

namespace Cyriren.Presentation.Elements
{
	/// <summary>
	/// Токен фильтра: значение заданного типа с текстом для показа. Токены равны, если равны их
	/// типы и значения.
	/// </summary>
	public abstract class Token : Element, Internal.IInteractive, Internal.IHint
	{
		string _text;
		string _hint;
		bool _inverse;

		internal Token(object value, TokenType type)
		{
			Value = value;
			Type = type ?? throw new ArgumentNullException(nameof(type));
		}

		public TokenType Type { get; }

		public object Value { get; }

		public string Text
		{
			get => _text;
			set => SetProperty(ref _text, value);
		}

		public string Hint
		{
			get => _hint;
			set => SetProperty(ref _hint, value);
		}

		/// <summary>
		/// Инвертированный токен исключает своё значение из фильтра.
		/// </summary>
		public bool Inverse
		{
			get => _inverse;
			set => SetProperty(ref _inverse, value);
		}

		internal event EventHandler Hit;

		internal event EventHandler CloseButtonHit;

		void Internal.IInteractive.Hit() => Hit?.Invoke(this, EventArgs.Empty);

		internal void HitCloseButton() => CloseButtonHit?.Invoke(this, EventArgs.Empty);

		/// <summary>
		/// Новый токен того же вида и значения.
		/// </summary>
		internal abstract Token Create();

		/// <summary>
		/// Копия токена с его текстом, подсказкой и инверсией.
		/// </summary>
		public Token Clone()
		{
			var token = Create();
			token.Text = Text;
			token.Hint = Hint;
			token.Inverse = Inverse;
			return token;
		}

		public override bool Equals(object obj) =>
			obj is Token other && Type.Equals(other.Type) && Equals(Value, other.Value);

		public override int GetHashCode() => HashCode.Combine(Type, Value);
	}

	public class Token<T> : Token
	{
		public Token(T value, TokenType type) : base(value, type)
		{
		}

		public new T Value => (T)base.Value;

		internal override Token Create() => new Token<T>(Value, Type);
	}
}
