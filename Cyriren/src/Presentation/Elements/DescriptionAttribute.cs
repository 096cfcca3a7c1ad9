/*
 * Gives an enum field display text; Enum<ENUM>.GetName returns it in place of the field name.
 */
using System;

namespace Cyriren.Presentation.Elements
{
    [AttributeUsage(AttributeTargets.Field)]
    public class DescriptionAttribute : Attribute
    {
        public DescriptionAttribute(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }
}
