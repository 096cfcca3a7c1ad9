/*
 * A named security role of some type, with its own parent roles.
 */
using System.Collections.Generic;

namespace Cyriren.Security;

public interface IRole
{
    string Name { get; }
    RoleType Type { get; }

    IReadOnlyList<IRole> ParentRoles { get; }
}
