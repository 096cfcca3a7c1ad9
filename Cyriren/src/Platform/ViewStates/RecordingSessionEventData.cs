namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Базовый класс для событий видеозаписи в сессии
/// </summary>
internal abstract class RecordingSessionEventData
{
  /// <summary>
  /// Идентификатор сессии
  /// </summary>
  public required string SessionId { get; init; }
}
