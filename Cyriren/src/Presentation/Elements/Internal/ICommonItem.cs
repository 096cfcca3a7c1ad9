/*
 * Base for common items: a settable attention message string.
 */
namespace Cyriren.Presentation.Elements.Internal;

interface ICommonItem
{
	string AttentionMessage { get; set; }
}
