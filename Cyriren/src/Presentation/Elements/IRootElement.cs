using System;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// The root element of a client context.
/// </summary>
public interface IRootElement
{
    /// <summary>
    /// The same context id that BuildRootElement receives.
    /// </summary>
    string ContextId { get; }

    Uri HostBaseAddress { get; }

    UriString NavigationAddress { get; }
}
