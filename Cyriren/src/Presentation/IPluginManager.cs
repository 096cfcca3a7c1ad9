using System;
using System.IO;

namespace Cyriren.Presentation;

/// <summary>
/// Adds plugin assemblies to application at runtime
/// </summary>
public interface IPluginManager
{
    /// <summary>
    /// The same id identifies the plugin when DetachPlugin is called.
    /// </summary>
    bool AttachPlugin(Guid id, Stream pluginAssembly, Stream pluginAssemblySymbols);

    void DetachPlugin(Guid id);
}
