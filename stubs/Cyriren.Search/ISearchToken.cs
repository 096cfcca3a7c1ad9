// Stand-in for the search library that can't be had: a token of the index.
namespace Cyriren.Search;

/// <summary>
/// Токен индекса: значение поля документа.
/// </summary>
public interface ISearchToken
{
    /// <summary>
    /// Имя определения токена.
    /// </summary>
    string Name { get; }

    /// <summary>
    /// Идентификатор токена в пределах его определения.
    /// </summary>
    long Id { get; }

    /// <summary>
    /// Значение токена.
    /// </summary>
    object? Value { get; }

    /// <summary>
    /// Текст значения для показа.
    /// </summary>
    string? StringValue { get; }
}
