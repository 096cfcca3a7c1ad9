using System.Collections.Generic;
using System.Linq;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// The grid of a container's layout. Each layout column is one grid track, with a spacer track
/// between neighbouring columns; ElementGridStyleController places every element on these
/// tracks (column c spans lines 2c+1 to 2c+2, row r spans lines r+1 to r+2).
/// </summary>
internal class GridComponent : BaseContentComponent
{
    private const string ColumnSpacer = "16px";
    private const int RowGap = 16;

    private readonly ContainerWithLayout _container;
    private readonly GridComponentStretch? _stretch;

    /// <summary>
    /// The grid id is the container id run through the Layout encoder, so the grid never shares
    /// an id with its container. A null stretch leaves the width to the client.
    /// </summary>
    public GridComponent(ContainerWithLayout container, GridComponentStretch? stretch = GridComponentStretch.FillSpace)
        : base(IdEncoders.Layout.Encode(GetViewId(container)))
    {
        _container = container;
        _stretch = stretch;

        // Cells are read again on every build, so layout changes show up without re-registering.
        AddContent(() => _container.Layout.Grid.Cells.Select(x => x.Element));
    }

    protected override IViewState BuildViewState(List<ViewId> content)
    {
        var grid = _container.Layout.Grid;
        var state = new GridState
        {
            Id = Id,
            Content = content
        };

        state.Style.GridTemplateColumns = string.Join($" {ColumnSpacer} ", grid.Columns.Select(GetColumnTrack));
        state.Style.GridTemplateRows = string.Join(" ", grid.Rows.Select(x => "auto"));
        state.Style.RowGap = RowGap;

        if (_stretch == GridComponentStretch.FillSpace)
            state.ApplyStyle("width", "100%");

        return state;
    }

    /// <summary>
    /// A filling column takes its weight in free space; a wrapping one takes its content width,
    /// or a fixed number of characters when a label in it has a Length.
    /// </summary>
    private static string GetColumnTrack(GridColumn column)
    {
        if (column.Stretch == GridElementStretch.FillSpace)
            return $"{column.Weight}fr";

        return column.MaxCharacters.HasValue ? $"{column.MaxCharacters.Value}ch" : "auto";
    }
}
