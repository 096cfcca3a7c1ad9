/*
 * Turns an HtmlForm element into a view state with its id, markup and input values, using empty
 * text or an empty array when the element holds null.
 */
using System;
using System.Linq;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components
{
    internal class HtmlFormComponent : BaseElementComponent<HtmlForm>
    {
        public HtmlFormComponent(HtmlForm htmlForm) : base(htmlForm)
        {
        }

        protected override IViewState BuildViewState()
        {
            return new HtmlFormState() { Id = Id, Html = GetHtml(), InputValues = GetValue() };
        }

        private string GetHtml() => Element.Html ?? string.Empty;

        private HtmlFormInputValue[] GetValue()
        {
            if (Element.Value is null) return Array.Empty<HtmlFormInputValue>();
            // Each key/value pair of Value becomes one input value, with the key as its Id, so a
            // two-entry Value gives a two-element array.
            return Element.Value.Select(x => new HtmlFormInputValue() { Id = x.Key, Value = x.Value }).ToArray();
        }
    }
}
