/*
 * Switch state held in a settable On flag.
 */
namespace Cyriren.Presentation.Elements.Internal;

interface ISwitcher
{
	bool On { get; set; }
}
