// Stand-in for the search library that can't be had: how found documents are ordered.
namespace Cyriren.Search;

/// <summary>
/// Токен, по значению которого сортируются документы.
/// </summary>
public sealed class SortTokenInfo
{
    public SortTokenInfo(string tokenName, bool descending = false)
    {
        TokenName = tokenName;
        Descending = descending;
    }

    public string TokenName { get; }

    public bool Descending { get; }
}
