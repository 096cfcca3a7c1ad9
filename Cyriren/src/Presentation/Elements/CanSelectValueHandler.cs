/*
 * Checks whether a value can be selected; every handler must assign the out message.
 */
namespace Cyriren.Presentation.Elements;

public delegate bool CanSelectValueHandler<T>(T value, out string message);
