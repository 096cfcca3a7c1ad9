namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Данные события о готовности видеопотока из камеры
/// </summary>
internal class StreamReadyEventData : RecordingSessionEventData
{
  /// <summary>
  /// Треки видеопотока
  /// </summary>
  public required Track[] Tracks { get; init; }

  /// <summary>
  /// Интервал фрагментации записи
  /// </summary>
  public double ChunkIntervalMs { get; init; }

  /// <summary>
  /// Максимальный размер фрагмента записи
  /// </summary>
  public int MaxChunkSizeBytes { get; init; }

  /// <summary>
  /// Трек видеопотока с камеры
  /// </summary>
  public class Track
  {
    /// <summary>
    /// Тип трека (video|audio)
    /// </summary>
    public required string Kind { get; init; }

    /// <summary>
    /// Метка трека
    /// </summary>
    public required string Label { get; init; }
  }
}
