// Stand-in for the search library that can't be had: the requests to a search index.
namespace Cyriren.Search;

/// <summary>
/// Токены данных определений, встречающиеся в документах, удовлетворяющих фильтру.
/// </summary>
public sealed class GetTokensByNamesRequest
{
    /// <summary>
    /// Фильтр документов; null - все документы.
    /// </summary>
    public Query? DocumentsFilter { get; set; }

    public string[] TokensNames { get; set; } = [];

    public int CountPerTokenName { get; set; }
}

/// <summary>
/// Токены данных определений, текст которых подходит под образец.
/// </summary>
public sealed class SearchTokensRequest
{
    /// <summary>
    /// Фильтр документов; null - все документы.
    /// </summary>
    public Query? DocumentsFilter { get; set; }

    public string? Pattern { get; set; }

    public string[] TokensNames { get; set; } = [];

    public int CountPerTokenName { get; set; }
}

/// <summary>
/// Страница документов, удовлетворяющих запросу.
/// </summary>
public sealed class SearchDocumentsRequest
{
    /// <summary>
    /// Запрос; null - все документы.
    /// </summary>
    public Query? SearchQuery { get; set; }

    public int StartIndex { get; set; }

    public int Count { get; set; }

    /// <summary>
    /// Имена токенов, которые нужно вернуть вместе с документами.
    /// </summary>
    public string[] TokensToReturn { get; set; } = [];

    public SortTokenInfo? SortToken { get; set; }
}
