namespace Cyriren.Presentation.Elements
{
	/// <summary>
	/// Three width values, declared as Wide, Short, Tiny.
	/// </summary>
	internal enum CyrirenNavigationPageWidth
	{
		Wide,
		Short,
		Tiny,
	}
}
