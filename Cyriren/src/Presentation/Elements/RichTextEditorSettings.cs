/*
 * Editor settings built only internally, exposing one table settings object whose options are
 * nullable. MinCellWidth can still be changed after creation, while the two flags are init-only.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements;

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class RichTextEditorSettings
{
    public sealed class TableSettings
    {
        public int? MinCellWidth { get; set; }
        public bool? Resizable { get; init; }
        public bool? LastColumnResizable { get; init; }
    }

    internal RichTextEditorSettings()
    {
    }

    public TableSettings Table { get; } = new();
}
