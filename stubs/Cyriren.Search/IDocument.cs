// Stand-in for the search library that can't be had: a document found by the index.
namespace Cyriren.Search;

/// <summary>
/// Документ индекса: набор его токенов.
/// </summary>
public interface IDocument
{
    /// <summary>
    /// Токены документа с данным именем определения (пусто, если их нет).
    /// </summary>
    IEnumerable<ISearchToken> GetTokens(string tokenName);
}
