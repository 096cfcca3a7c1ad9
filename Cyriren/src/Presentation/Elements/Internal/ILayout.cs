/*
 * Layout element exposing its grid definition.
 */
namespace Cyriren.Presentation.Elements.Internal;

interface ILayout
{
	GridDefinition Grid { get; }
}
