/*
 * Marks an element with a settable Active flag.
 */
namespace Cyriren.Presentation.Elements.Internal;

interface IActive
{
    bool Active { get; set; }
}
