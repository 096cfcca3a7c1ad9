namespace Cyriren.Presentation.Elements;

public enum VideoResolution
{
  /// <summary>
  /// Default means no resolution is set.
  /// </summary>
  Default, // "не задано"
  /// <summary>
  /// Each name carries the frame width by height, e.g. 3840x2160.
  /// </summary>
  UHD_8k_7680x4320, // 8k UHD
  UHD_4k_3840x2160, // 4k UHD
  UHD_2k_2560x1440, // 2k UHD
  HD_1920x1080, // Full HD 1080p
  HD_1280x720, // HD 720p
  SD_854x480, // SD 480p
  SD_640x360, // SD 360p
  SD_426x240, // SD 240p
}
