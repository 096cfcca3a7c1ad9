using System.Collections.ObjectModel;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Содержит коллекцию элемнетов <see cref="Badge"/>
/// </summary>
public class BadgesCollection : Control
{
    /// <inheritdoc/>
    internal sealed override bool IsContainer => true;

    /// <summary>
    /// Содержит коллекцию элементов
    /// </summary>
    public ObservableCollection<Badge> Items { get; } = new BatchObservableCollection<Badge>();

    public BadgesCollection()
    {
        // Registers Items as this control's child collection, so badges added later become its
        // children.
        AttachChildrenCollection(Items);
    }
}
