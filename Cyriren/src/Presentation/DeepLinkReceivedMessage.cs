/*
 * Holds a string array of arguments, filled in by its creator.
 */
namespace Cyriren.Presentation;

class DeepLinkReceivedMessage
{
    public string[] Arguments { get; set; } = default!;
}
