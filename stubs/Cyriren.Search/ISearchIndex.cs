// Stand-in for the search library that can't be had: the search index, handed in by the application.
namespace Cyriren.Search;

/// <summary>
/// Индекс поиска: доступ к токенам и документам. Реализацию передаёт приложение.
/// </summary>
public interface ISearchIndex
{
    Task<ITokenDefinitionList> LoadTokenDefinitions(CancellationToken cancellation = default);

    Task<IReadOnlyCollection<ITokensList>> GetTokensByNames(GetTokensByNamesRequest request, CancellationToken cancellation = default);

    Task<IReadOnlyCollection<ITokensList>> SearchTokens(SearchTokensRequest request, CancellationToken cancellation = default);

    Task<IReadOnlyCollection<IDocument>> SearchDocuments(SearchDocumentsRequest request, CancellationToken cancellation = default);
}
