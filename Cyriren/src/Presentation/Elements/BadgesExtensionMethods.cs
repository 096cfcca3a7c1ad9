namespace Cyriren.Presentation.Elements;

/// <summary>
/// Расширяет функционал <see cref="BadgesCollection"/>
/// </summary>
public static class BadgesExtensionMethods
{
    /// <summary>
    /// Оборачивает коллекцию элементом <see cref="Expander"/> с заявленным заголовком
    /// </summary>
    /// <param name="title">Заголовок группы</param>
    public static T UseExpander<T>(this T self, string title) where T : BadgesCollection
    {
        var expander = new Expander()
        {
            Title = title
        };
        // Replaces any expander set earlier; the same instance is returned so calls can be
        // chained.
        self.Expander = expander;
        return self;
    }
}
