/*
 * Abstract bases for hierarchy settings: the untyped one passes its data source to SourceSettings,
 * and the generic one takes a DataSource<MODEL> instead.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements;

/// <exclude />
public abstract class HierarchySourceSettings : SourceSettings
{
    internal HierarchySourceSettings(DataSource dataSource) : base(dataSource)
    {
    }
}

/// <exclude />
[EditorBrowsable(EditorBrowsableState.Never)]
public abstract class HierarchySourceSettings<MODEL> : HierarchySourceSettings
{
    internal HierarchySourceSettings(DataSource<MODEL> dataSource) : base(dataSource)
    {
    }
}
