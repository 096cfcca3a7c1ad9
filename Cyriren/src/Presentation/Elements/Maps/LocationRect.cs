namespace Cyriren.Presentation.Elements.Maps
{
  /// <summary>
  /// The map area between two corners.
  /// </summary>
  public readonly record struct LocationRect(Location Northwest, Location Southeast);
}
