/*
 * List item that wraps a DocumentPageElement for one page model in a grid layout and copies each
 * change of its Displayed flag down to that element; its overrides report it as neither hittable
 * nor selectable.
 */
using System.ComponentModel;
using Cyriren.Presentation.Services;

namespace Cyriren.Presentation.Elements;

internal class DocumentProcessorPageItem : Item<IDocumentPage>
{
    public DocumentPageElement Content { get; }

    public DocumentProcessorPageItem(IDocumentPage model) : base(model)
    {
        Content = new DocumentPageElement(model);

        Layout = new GridLayout(x => { x.Add(Content); });

        PropertyChanged += OnPropertyChanged;
    }

    private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(Displayed))
            Content.Displayed = Displayed;
    }

    internal override bool Hittable => false;

    internal override bool Selectable => false;
}
