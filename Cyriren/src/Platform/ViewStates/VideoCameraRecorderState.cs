/*
 * Holds the settings for a camera recording view: media constraints, MIME type, bitrates, chunk
 * interval and size, dimensions and whether pausing is allowed. It reports itself as the
 * VideoCameraRecorder component.
 */
namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Состояние элемента управления создания видеозаписи с камеры
/// </summary>
internal class VideoCameraRecorderState : BaseViewState<VideoCameraRecorderState>
{
  /// <summary>
  /// One shared empty array is the default for every instance that never sets ExpectedEventTypes.
  /// </summary>
  private static readonly ViewStateEventType[] _defaultExpectedEventTypes = [];

  public override ViewStateComponent Component => ViewStateComponent.VideoCameraRecorder;

  public VideoConstraints? VideoConstraints { get; init; }
  public AudioConstraints? AudioConstraints { get; init; }
  public string? MimeType { get; init; }
  public int? VideoBitsPerSecond { get; init; }
  public int? AudioBitsPerSecond { get; init; }

  public int? ChunkInterval { get; init; }

  public int? MaxChunkSize { get; init; }

  public string Width { get; init; }

  public string Height { get; init; }

  public ViewStateEventType[] ExpectedEventTypes { get; set; } = _defaultExpectedEventTypes;

  public bool PauseEnabled { get; init; } = true;

  /// <summary>
  /// ExpectedEventTypes is not compared, so two states that differ only in expected events count as
  /// equal. The constraint objects go through object.Equals, which also handles a null on either
  /// side.
  /// </summary>
  protected override bool Equals(VideoCameraRecorderState other)
  {
    return
      MimeType == other.MimeType && VideoBitsPerSecond == other.VideoBitsPerSecond &&
      AudioBitsPerSecond == other.AudioBitsPerSecond && ChunkInterval == other.ChunkInterval &&
      MaxChunkSize == other.MaxChunkSize && PauseEnabled == other.PauseEnabled &&
      Equals(VideoConstraints, other.VideoConstraints) && Equals(AudioConstraints, other.AudioConstraints) &&
      Width == other.Width && Height == other.Height && base.Equals(other);
  }
}
