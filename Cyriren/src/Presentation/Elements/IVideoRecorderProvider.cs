namespace Cyriren.Presentation.Elements;

/// <summary>
/// Провайдер управления сохранением видеозаписей
/// </summary>
public interface IVideoRecorderProvider
{
  /// <summary>
  /// Upload and delete addresses are read every time they are needed, so a provider may return
  /// changing values.
  /// </summary>
  string UploadFileUrl { get; }
  string DeleteFileUrl { get; }
}
