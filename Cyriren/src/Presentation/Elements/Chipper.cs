/*
 * A command that carries a settable RemoveDelegate action; nothing in this class invokes it.
 */
namespace Cyriren.Presentation.Elements;

internal class Chipper : Command
{
    public Action RemoveDelegate { get; set; }
}
