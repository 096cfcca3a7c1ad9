/*
 * A read-only list of groups that can also be looked up by name.
 */
using System.Collections.Generic;

namespace Cyriren.Security;

public interface IGroupCollection: IReadOnlyList<IGroup>
{
    new IGroup this[string name] { get; }
}
