/*
 * Assembly-only base for controls that publicly re-exposes the inherited Hidden flag.
 */
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

public abstract class Control : Element, IHidden
{
    internal Control()
    {
    }

    public new bool Hidden
    {
        get => base.Hidden;
        set => base.Hidden = value;
    }
}
