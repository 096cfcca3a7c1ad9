using System.Collections.Generic;

namespace Cyriren.Presentation.Elements
{
	/// <summary>
	/// Токены одного типа.
	/// </summary>
	public class TokensList : List<Token>
	{
		public TokensList(TokenType tokenType)
		{
			TokenType = tokenType;
		}

		public TokensList(TokenType tokenType, IEnumerable<Token> tokens) : base(tokens)
		{
			TokenType = tokenType;
		}

		public TokenType TokenType { get; }
	}
}
