/*
 * Event data naming the element concerned; a null element is rejected, and the property cannot be
 * reassigned from outside.
 */
using System;

namespace Cyriren.Presentation.Elements
{
    public class ElementEventArgs : EventArgs
    {
        public Element Element { get; private set; }

        public ElementEventArgs(Element element)
        {
            if (element == null)
                throw new ArgumentNullException(nameof(element));
            Element = element;
        }
    }
}
