/*
 * Element with a settable content source and a loading flag.
 */
namespace Cyriren.Presentation.Elements.Internal;

interface ISource
{
	bool Loading { get; set; }
	IContentSource Source { get; set; }
}
