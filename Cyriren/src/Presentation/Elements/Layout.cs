/*
 * Base for layouts, each owning its own grid; an Element converts implicitly to a single-element
 * ElementLayout where a Layout is expected.
 */
using System.Linq.Expressions;

using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements
{
    public abstract class Layout : BaseNotifyPropertyChanged, ILayout
    {
        internal Layout() { }
        internal GridDefinition Grid { get; } = new();
        GridDefinition ILayout.Grid => Grid;

        public static implicit operator Layout(Element element) => new ElementLayout(element);
    }
}
