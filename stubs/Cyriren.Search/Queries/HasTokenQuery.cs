// Stand-in for the search library that can't be had: a query for one token of the index.
namespace Cyriren.Search.Queries;

/// <summary>
/// Документ содержит токен с данным именем определения и идентификатором.
/// </summary>
public sealed class HasTokenQuery : Query
{
    public HasTokenQuery(string tokenName, long tokenId)
    {
        TokenName = tokenName;
        TokenId = tokenId;
    }

    public string TokenName { get; }

    public long TokenId { get; }

    public override bool Matches(IDocument document) =>
        document.GetTokens(TokenName).Any(x => x.Id == TokenId);

    public override bool Equals(object? obj) => obj is HasTokenQuery other && other.TokenName == TokenName && other.TokenId == TokenId;

    public override int GetHashCode() => HashCode.Combine(TokenName, TokenId);
}
