namespace Cyriren.Presentation.Elements.Maps
{
  /// <summary>
  /// A point on the map in degrees; two locations are equal when both coordinates are.
  /// </summary>
  public readonly record struct Location(double Latitude, double Longitude);
}
