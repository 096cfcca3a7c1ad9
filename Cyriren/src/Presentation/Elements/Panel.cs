/*
 * An abstract container that only code in this assembly can subclass, because its constructor is
 * internal.
 */
namespace Cyriren.Presentation.Elements
{
    public abstract class Panel
        : Container
    {
        internal Panel()
        {
        }
    }
}
