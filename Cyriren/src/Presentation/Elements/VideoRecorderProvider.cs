namespace Cyriren.Presentation.Elements;

/// <summary>
/// Провайдер управления сохранением видеозаписей
/// </summary>
internal sealed class VideoRecorderProvider : BaseNotifyPropertyChanged
{
  public IVideoRecorderProvider Provider { get; private set; }

  internal VideoRecorderProvider()
  {
    // The placeholder lets Provider stay non-null before setup; Initialized tells it apart from a
    // real provider.
    Provider = new NotInitializedProvider();
  }

  /// <summary>
  /// Инициализация провайдера для работы на локальном устройстве
  /// </summary>
  /// <param name="path">Путь сохранения файлов видеозаписей</param>
  internal void UseLocalFolder(string path)
  {
    // A local folder is refused in the browser and throws there; every other platform accepts it.
    if (Application.PlatformType == PlatformType.Browser)
    {
      throw new Exception("Провайдер для сохранения на локальном устройстве для платформы браузерного приложения");
    }

    Provider = new FileSystemStorageProvider(path);
  }

  /// <summary>
  /// Инициализация провайдера для работы с сервером
  /// </summary>
  public void UseOnlineStorageProvider(string baseRoute)
  {
    // The route is used as given, so a trailing slash yields a double slash, e.g. "files/" gives
    // "files//upload".
    Provider = new EmbeddedOnlineStorageProvider(baseRoute);
  }

  /// <summary>
  /// Инициализация пользовательского провайдера
  /// </summary>
  public void UseProvider(IVideoRecorderProvider provider)
  {
    // The argument is stored without a null check; a null provider later makes Initialized true
    // and the URL reads throw.
    Provider = provider;
  }

  internal string FileUploadUrl => Provider.UploadFileUrl;
  internal string FileDeleteUrl => Provider.DeleteFileUrl;

  public bool Initialized => Provider is not NotInitializedProvider;

  private class NotInitializedProvider : IVideoRecorderProvider
  {
    private const string ExceptionMessage = "Video recorder provider is not initialized";

    /// <summary>
    /// Before setup both URLs are empty strings rather than an exception.
    /// </summary>
    public string UploadFileUrl => string.Empty;
    public string DeleteFileUrl => string.Empty;
  }

  /// <summary>
  /// Провайдер, который реализует создание и удаление аудиовидеофайлов в локальной файловой системе устройства
  /// На данный момент должен работать только на iOS/MacOS, Android и Windows
  /// </summary>
  private class FileSystemStorageProvider : IVideoRecorderProvider
  {
    private readonly string _path;

    public FileSystemStorageProvider(string path)
    {
      _path = path;
    }

    public bool IsSupported => true;

    /// <summary>
    /// These routes are fixed and do not depend on the folder path passed in.
    /// </summary>
    public string UploadFileUrl => $"attachments/upload";

    public string DeleteFileUrl => $"attachments/delete";
  }

  /// <summary>
  /// Провайдер, который реализует создание и удаление аудиовидеофайлов через сервер Cyriren
  /// </summary>
  private class EmbeddedOnlineStorageProvider : IVideoRecorderProvider
  {
    private readonly string _baseRoute;

    public EmbeddedOnlineStorageProvider(string baseRoute)
    {
      _baseRoute = baseRoute;
    }

    public bool IsSupported => true;
    public string UploadFileUrl => $"{_baseRoute}/upload";
    public string DeleteFileUrl => $"{_baseRoute}/delete";
  }
}
