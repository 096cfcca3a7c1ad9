/*
 * Turns the box's Expander on or off, keeping an existing one when enabling.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class NamedBoxExtensionMethods
{
    public static T UseExpander<T>(this T self, bool enable = true) where T : NamedBox
    {
        if (!enable)
        {
            self.Expander = null;

            return self;
        }

        // An existing expander is kept rather than replaced.
        if (self.Expander is not null)
        {
            return self;
        }

        self.Expander = new Expander();

        return self;
    }
}
