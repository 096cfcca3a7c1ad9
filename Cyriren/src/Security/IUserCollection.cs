/*
 * Read-only list of users, also indexable by user name.
 */
using System.Collections.Generic;

namespace Cyriren.Security;

public interface IUserCollection : IReadOnlyList<IUser>
{
    new IUser this[string name] { get; }
}
