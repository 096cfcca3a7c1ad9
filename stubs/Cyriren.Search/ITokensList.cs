// Stand-in for the search library that can't be had: the tokens of one definition.
namespace Cyriren.Search;

/// <summary>
/// Токены одного определения, найденные индексом.
/// </summary>
public interface ITokensList : IReadOnlyCollection<ISearchToken>
{
    string TokenDefinitionName { get; }
}
