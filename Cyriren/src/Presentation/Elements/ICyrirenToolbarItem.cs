namespace Cyriren.Presentation.Elements;

/// <summary>
/// Элемент панели инструментов: кнопка или разделитель.
/// </summary>
public interface ICyrirenToolbarItem
{
}
