/*
 * Builds filter tokens whose value is a search query on the document field named by the token
 * type. Each GetToken overload turns a value into a query and attaches display text, and the
 * object overload picks the query by the value's runtime type. QueryTokensList holds tokens of a
 * single type and converts implicitly into a general TokensList.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Cyriren.Search;

namespace Cyriren.Presentation.Elements
{
	public class QueryToken : Token<Query>
	{
		internal QueryToken(Query query, QueryTokenType tokenType) : base(query, tokenType)
		{
		}
		/// <summary>
		/// The constructor takes only a QueryTokenType, which is what this cast expects back from
		/// the base.
		/// </summary>
		public new QueryTokenType Type => (QueryTokenType)(object)base.Type;
		internal override Token Create() => new QueryToken(Value, Type);
		public bool IsCustom => Type.IsCustomTokenType;
	}

	public class QueryTokensList : List<QueryToken>
	{
		public QueryTokenType TokenType { get; }

		/// <summary>
		/// A list whose type is not a QueryTokenType gives a null type here, and Cast throws
		/// InvalidCastException during enumeration if any element is not a QueryToken.
		/// </summary>
		internal QueryTokensList(TokensList list) : this(list.TokenType as QueryTokenType, list.Cast<QueryToken>())
		{
		}
		public QueryTokensList(QueryTokenType type) : this(type, tokens: null)
		{
		}
		public QueryTokensList(QueryTokenType type, params QueryToken[] tokens) : this(type, (IEnumerable<QueryToken>)tokens)
		{
		}
		public QueryTokensList(QueryTokenType type, IEnumerable<QueryToken> tokens)
		{
			TokenType = type;

			if(tokens == null)
				return;

            foreach (var token in tokens)
            {
                // Each token's type must match the list's type; a mismatch throws
                // ArgumentException.
                if (token.Type != type)
                    throw new ArgumentException("Тип токена не соответсвует типу токенов списка");

                Add(token);
            }
        }

        public void AddRange(params QueryToken[] tokens) => base.AddRange(tokens);

        public static implicit operator TokensList(QueryTokensList list) => new TokensList(list.TokenType, list);
	}

	public class QueryTokenType : TokenType
	{
		public QueryTokenType(string name) : base(name)
		{
		}

		public QueryToken GetToken(Query query, string text = null) => new QueryToken(query, this) { Text = text };
		public QueryToken GetToken(Func<Query.QueryableDocument, Query> buildDelegate, string text = null) => new QueryToken(Query.Build(buildDelegate), this) { Text = text };

		/// <summary>
		/// Unlike the overloads below, this overload does not fall back to the value when text is
		/// omitted, so Text stays null.
		/// </summary>
		public QueryToken GetToken(bool value, string text = null) => new QueryToken(Query.Build(doc => doc[Name] == value), this) { Text = text };

		public QueryToken GetToken(long value, string text = null) => new QueryToken(Query.Build(doc => doc[Name] == value), this) { Text = text ?? value.ToString() };
		public QueryToken GetToken(decimal value, string text = null) => new QueryToken(Query.Build(doc => doc[Name] == value), this) { Text = text ?? value.ToString() };
		public QueryToken GetToken(Guid value, string text = null) => new QueryToken(Query.Build(doc => doc[Name] == value), this) { Text = text ?? value.ToString() };
		public QueryToken GetToken(string value, string text = null) => new QueryToken(Query.Build(doc => doc[Name] == value), this) { Text = text ?? value };

		public QueryToken GetToken(object value, string text = null) => new QueryToken(BuildQuery(value), this) { Text = text ?? (value?.ToString() ?? "Пусто") };

		Query BuildQuery(object value)
		{
			// The lambdas below capture this local, so each query uses the field name read once
			// here.
			var name = Name;

			if (value == null)
				return Query.Build(doc => doc[name].ValueIsNull());

			var pureString = value as string;
			if (pureString != null)
				return Query.Build(doc => doc[name] == pureString);

			// Only these four integral types are widened to long. For example, an int 5 becomes
			// 5L, while a ushort or uint falls through to the string comparison at the end.
			if (value is long || value is int || value is byte || value is short)
			{
				var number = Convert.ToInt64(value);
				return Query.Build(doc => doc[name] == number);
			}

			if (value is DateTime)
			{
				var date = (DateTime)value;

                return Query.Build(doc => doc[name] == date);
			}

            if (value is Guid)
            {
                var id = (Guid)value;

                return Query.Build(doc => doc[name] == id);
            }

			if (value is double)
			{
				var dbl = (double)value;
				return Query.Build(doc => doc[name] == dbl);
			}

			if (value is decimal)
			{
				var dec = (decimal)value;
				return Query.Build(doc => doc[name] == dec);
			}

			if (value is bool)
			{
				var boolVal = (bool)value;
				return Query.Build(doc => doc[name] == boolVal);
			}

			// The value is unboxed as int inside the lambda and then widened, so this branch
			// expects an int-based enum; an enum value 3 compares as 3L.
			if (value is Enum)
				return Query.Build(doc => doc[name] == (long)(int)value);

			// An overridden ToString can return null, so an empty string is used instead.
			var str = value.ToString() ?? string.Empty;

			return Query.Build(doc => doc[name] == str);
		}

		/// <summary>
		/// Can be set only inside the assembly, and is surfaced through IsCustom, which QueryToken
		/// also reads through its type.
		/// </summary>
		internal bool IsCustomTokenType { get; set; }
		internal override bool IsCustom => IsCustomTokenType;
    }
}
