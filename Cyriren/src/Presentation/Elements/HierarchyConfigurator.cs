using System.ComponentModel;

namespace Cyriren.Presentation.Elements;

/// <exclude />
[EditorBrowsable(EditorBrowsableState.Never)]
public abstract class HierarchyConfigurator
{
    internal HierarchyConfigurator() {}
}

/// <exclude />
[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class HierarchyConfigurator<MODEL> : HierarchyConfigurator
{
    /// <summary>
    /// Instances are created only inside the library; callers configure the delegates they are
    /// given.
    /// </summary>
    internal HierarchyConfigurator() {}

    /// <summary>
    /// This delegate is called to determine if a <paramref name="model"/> have child items
    /// </summary>
    /// <param name="model">The model</param>
    /// <returns>true when the <paramref name="model"/> have child items, otherwise false</returns>
    public Func<MODEL, bool> HasChildrenDelegate { get; set; }

    /// <summary>
    /// This delegate is called to give the child items for the specified <paramref name="model"/>
    /// </summary>
    /// <param name="model">The model</param>
    /// <returns>An <see cref="IEnumerable"/> of the model child elements</returns>
    public Func<MODEL, IEnumerable<MODEL>> GetChildrenDelegate { get; set; }
}

/// <exclude />
[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class IdBasedHierarchyConfigurator<MODEL> : SetupGroupLevelArgs
{
    /// <summary>
    /// The hierarchy is built by matching each item's parent id with other items' ids; a null
    /// parent id marks a root.
    /// </summary>
    internal IdBasedHierarchyConfigurator() {}

    /// <summary>
    /// This delegate is called to determine the id of the <paramref name="model"/>
    /// </summary>
    /// <param name="model">The model</param>
    /// <returns>The id of the <paramref name="model"/> of type <see cref="object"/></returns>
    public Func<MODEL, object> GetItemIdDelegate { get; set; }

    /// <summary>
    /// This delegate is called to determine the parent id of the <paramref name="model"/>
    /// </summary>
    /// <param name="model">The model</param>
    /// <returns>The parent id of the <paramref name="model"/> of type <see cref="object"/>. Should be null for root categories.</returns>
    public Func<MODEL, object> GetParentIdDelegate { get; set; }
}

/// <exclude />
[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class AsyncHierarchyConfigurator<MODEL> : SetupGroupLevelArgs
{
    /// <summary>
    /// Same as the synchronous configurator, except children are fetched asynchronously.
    /// </summary>
    internal AsyncHierarchyConfigurator() {}

    /// <summary>
    /// This delegate is called to determine if a <paramref name="model"/> have child items
    /// </summary>
    /// <param name="model">The model</param>
    /// <returns>true when the <paramref name="model"/> have child items, otherwise false</returns>
    public Func<MODEL, bool> HasChildrenDelegate { get; set; }

    /// <summary>
    /// This delegate is called to give the child items for the specified <paramref name="model"/>
    /// </summary>
    /// <param name="model">The model</param>
    /// <returns>An <see cref="IEnumerable"/> of the model child elements</returns>
    public Func<MODEL, Task<IEnumerable<MODEL>>> GetChildrenDelegate { get; set; }
}
