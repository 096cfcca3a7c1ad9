/*
 * Untyped value get and set, read-only and modified flags, an update bracket and a prompting
 * string.
 */
namespace Cyriren.Presentation.Elements.Internal;

interface IEntry
{
    bool Readonly { get; }
    bool Modified { get; }

    object GetValue();
    void SetValue(object value);
    void BeginUpdate();
    void EndUpdate();
    string Prompting { get; }
}
