// Stand-in for the search library that can't be had: the token definitions of an index.
namespace Cyriren.Search;

/// <summary>
/// Определение токенов индекса (поле документа).
/// </summary>
public interface ITokenDefinition
{
    string Name { get; }

    string? DisplayName { get; }
}

/// <summary>
/// Определения токенов индекса.
/// </summary>
public interface ITokenDefinitionList : IReadOnlyCollection<ITokenDefinition>
{
    /// <summary>
    /// Определение по имени, null если такого нет.
    /// </summary>
    ITokenDefinition? this[string name] { get; }
}
