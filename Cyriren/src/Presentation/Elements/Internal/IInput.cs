/*
 * Text input joining entry, caption and active contracts, with settable text.
 */
namespace Cyriren.Presentation.Elements.Internal;

interface IInput : IEntry, ICaption, IActive
{
    string Text { get; set; }
}
