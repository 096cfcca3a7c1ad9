/*
 * Read-only role list, indexable by name, exposing the admin and guest roles.
 */
using System.Collections.Generic;

namespace Cyriren.Security;

public interface IRoleCollection: IReadOnlyList<IRole>
{
    IRole Admin { get; }

    IRole Guest { get; }

    new IRole this[string name] { get; }
}
