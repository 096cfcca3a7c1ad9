/*
 * Shows a section's no-items text as a description-styled item that can be neither hit nor
 * selected, setting the text in Setup and again whenever the node reports that NoItemsText
 * changed.
 */
using System.Web;
using System.ComponentModel.Design;

namespace Cyriren.Presentation.Elements;

internal class GroupNoItemsTextItem : SimpleItem<Section.NoItemsTextModel>
{
    public GroupNoItemsTextItem(Section.NoItemsTextModel model)
        : base(model)
    {
        Content.Style = TextStyle.Description;
        // Only changes to NoItemsText rewrite the text; other property changes on the node are
        // ignored.
        model.Node.PropertyChanged += (sender, e) =>
        {
            if (e.PropertyName == nameof(model.Node.NoItemsText))
            {
                Content.Text = Model.Node.NoItemsText;
            }
        };
    }

    protected override void Setup()
    {
        Content.Text = Model.Node.NoItemsText;
    }

    internal override bool Hittable => false;

    internal override bool Selectable => false;
}
