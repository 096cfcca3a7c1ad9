/*
 * Visual element exposing a settable image source with property change notifications.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements.Internal;

internal interface IImageSourceElement : IElement, IVisual, INotifyPropertyChanged
{
    ImageSource ImageSource { get; set; }
}
