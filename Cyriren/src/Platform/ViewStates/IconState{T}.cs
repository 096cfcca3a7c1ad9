using System;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Base for sized icons. Every subclass reports the Icon component and tells sizes apart by Type.
/// </summary>
internal abstract class IconState<T> : BaseViewState<T> where T : IconState<T> {
  public abstract string Type { get; }
  public override ViewStateComponent Component => ViewStateComponent.Icon;
  public Color Color { get; set; }

  /// <summary>
  /// Type compares first, so icons of different sizes never compare equal.
  /// </summary>
  protected override bool Equals(T other) {
    return string.Equals(Type, other.Type, StringComparison.Ordinal) &&
           Equals(Color, other.Color) &&
           base.Equals(other);
  }
}
