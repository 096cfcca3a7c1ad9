/*
 * Closes any form open in the header's action panel before base disappearance.
 */
namespace Cyriren.Presentation.Elements;

partial class ContentPage
{
    internal override void Disappear()
    {
        PageHeader.ActionFormPanel?.Form?.Close();

        base.Disappear();
    }
}
