/*
 * A named security group with its roles and the parent groups it sits under.
 */
using System.Collections.Generic;

namespace Cyriren.Security;

public interface IGroup
{
    string Name { get; }
    string DisplayName { get; }
    string Description { get; }

    IReadOnlyList<IRole> Roles { get; }
    IReadOnlyList<IGroup> ParentGroups { get; }
}
