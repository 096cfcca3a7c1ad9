/*
 * Read-only list of security domains, also indexable by domain name.
 */
using System.Collections.Generic;

namespace Cyriren.Security;

public interface ISecurityDomainCollection: IReadOnlyList<ISecurityDomain>
{
    new ISecurityDomain this[string name] { get; }
}
