// Stand-in for the search library that can't be had: a query over the tokens of a document.
namespace Cyriren.Search;

/// <summary>
/// Запрос к документам индекса. Запросы объединяются операторами &amp;, | и !;
/// пустой (null) операнд не меняет результат. Запросы равны, если одинаково построены.
/// </summary>
public abstract class Query
{
    /// <summary>
    /// Запрос, которому удовлетворяет любой документ.
    /// </summary>
    public static Query AllwaysQuery { get; } = new AllwaysQuery();

    /// <summary>
    /// Удовлетворяет ли документ запросу.
    /// </summary>
    public abstract bool Matches(IDocument document);

    /// <summary>
    /// Строит запрос по описанию над полями документа: doc => doc["name"] == value.
    /// </summary>
    public static Query Build(Func<QueryableDocument, Query> buildDelegate)
    {
        ArgumentNullException.ThrowIfNull(buildDelegate);
        return buildDelegate(QueryableDocument.Instance);
    }

    public static Query? operator &(Query? left, Query? right)
    {
        if (left == null) return right;
        if (right == null) return left;
        return new AndQuery(left, right);
    }

    public static Query? operator |(Query? left, Query? right)
    {
        if (left == null) return right;
        if (right == null) return left;
        return new OrQuery(left, right);
    }

    public static Query? operator !(Query? query) => query == null ? null : new NotQuery(query);

    /// <summary>
    /// Документ, по полям которого строится запрос.
    /// </summary>
    public sealed class QueryableDocument
    {
        internal static readonly QueryableDocument Instance = new();

        private QueryableDocument()
        {
        }

        public QueryableField this[string tokenName] => new(tokenName);
    }

    /// <summary>
    /// Поле документа: значения его токенов с данным именем.
    /// </summary>
    public sealed class QueryableField
    {
        internal QueryableField(string tokenName)
        {
            TokenName = tokenName;
        }

        public string TokenName { get; }

        /// <summary>
        /// У документа нет токена с таким именем или его значение пусто.
        /// </summary>
        public Query ValueIsNull() => new ValueIsNullQuery(TokenName);

        public static Query operator ==(QueryableField field, object? value) => new ValueEqualsQuery(field.TokenName, value);
        public static Query operator !=(QueryableField field, object? value) => new NotQuery(new ValueEqualsQuery(field.TokenName, value));

        public override bool Equals(object? obj) => obj is QueryableField other && other.TokenName == TokenName;
        public override int GetHashCode() => TokenName.GetHashCode();
    }
}

internal sealed class AllwaysQuery : Query
{
    public override bool Matches(IDocument document) => true;

    public override bool Equals(object? obj) => obj is AllwaysQuery;

    public override int GetHashCode() => typeof(AllwaysQuery).GetHashCode();
}

internal sealed class AndQuery : Query
{
    private readonly Query _left;
    private readonly Query _right;

    public AndQuery(Query left, Query right)
    {
        _left = left;
        _right = right;
    }

    public override bool Matches(IDocument document) => _left.Matches(document) && _right.Matches(document);

    public override bool Equals(object? obj) => obj is AndQuery other && _left.Equals(other._left) && _right.Equals(other._right);

    public override int GetHashCode() => HashCode.Combine(nameof(AndQuery), _left, _right);
}

internal sealed class OrQuery : Query
{
    private readonly Query _left;
    private readonly Query _right;

    public OrQuery(Query left, Query right)
    {
        _left = left;
        _right = right;
    }

    public override bool Matches(IDocument document) => _left.Matches(document) || _right.Matches(document);

    public override bool Equals(object? obj) => obj is OrQuery other && _left.Equals(other._left) && _right.Equals(other._right);

    public override int GetHashCode() => HashCode.Combine(nameof(OrQuery), _left, _right);
}

internal sealed class NotQuery : Query
{
    private readonly Query _query;

    public NotQuery(Query query)
    {
        _query = query;
    }

    public override bool Matches(IDocument document) => !_query.Matches(document);

    public override bool Equals(object? obj) => obj is NotQuery other && _query.Equals(other._query);

    public override int GetHashCode() => HashCode.Combine(nameof(NotQuery), _query);
}

internal sealed class ValueIsNullQuery : Query
{
    private readonly string _tokenName;

    public ValueIsNullQuery(string tokenName)
    {
        _tokenName = tokenName;
    }

    public override bool Matches(IDocument document) =>
        document.GetTokens(_tokenName).All(x => x.Value == null);

    public override bool Equals(object? obj) => obj is ValueIsNullQuery other && other._tokenName == _tokenName;

    public override int GetHashCode() => HashCode.Combine(nameof(ValueIsNullQuery), _tokenName);
}

internal sealed class ValueEqualsQuery : Query
{
    private readonly string _tokenName;
    private readonly object? _value;

    public ValueEqualsQuery(string tokenName, object? value)
    {
        _tokenName = tokenName;
        _value = value;
    }

    public override bool Matches(IDocument document) =>
        document.GetTokens(_tokenName).Any(x => ValuesEqual(x.Value, _value));

    // Числа сравниваются по значению, независимо от типа (5 как int и 5 как long равны).
    private static bool ValuesEqual(object? a, object? b)
    {
        if (a == null || b == null)
            return a == null && b == null;
        if (IsNumber(a) && IsNumber(b))
            return Convert.ToDecimal(a) == Convert.ToDecimal(b);
        return a.Equals(b);
    }

    private static bool IsNumber(object value) =>
        value is byte or sbyte or short or ushort or int or uint or long or ulong or decimal
        || (value is double d && !double.IsNaN(d) && !double.IsInfinity(d) && Math.Abs(d) < 7.9e28)
        || (value is float f && !float.IsNaN(f) && !float.IsInfinity(f));

    public override bool Equals(object? obj) => obj is ValueEqualsQuery other && other._tokenName == _tokenName && ValuesEqual(other._value, _value);

    public override int GetHashCode() => HashCode.Combine(_tokenName, _value is null ? 0 : IsNumber(_value) ? Convert.ToDecimal(_value).GetHashCode() : _value.GetHashCode());
}
