using System;

namespace Cyriren.Presentation.Elements
{
	/// <summary>
	/// Тип токенов. Текст по умолчанию равен имени; типы равны, если равны их имена.
	/// </summary>
	public class TokenType
	{
		public TokenType(string name)
		{
			Name = name;
			Text = name;
		}

		public string Name { get; }

		public string Text { get; set; }

		/// <summary>
		/// Тип создан из введённого текста, а не взят из списка типов.
		/// </summary>
		internal virtual bool IsCustom => false;

		public override bool Equals(object obj) => obj is TokenType other && other.Name == Name;

		public override int GetHashCode() => Name?.GetHashCode() ?? 0;
	}
}
