/*
 * Fluent extension that gives a MultiValueAutocomplete a new Expander and returns it for chaining.
 */
namespace Cyriren.Presentation.Elements
{
    public static class MultiValueAutocompleteExtentionMethods
    {        
        public static T UseExpander<T>(this T self) where T : MultiValueAutocomplete
        {
            self.Expander = new Expander();

            return self;
        }
    }
}
