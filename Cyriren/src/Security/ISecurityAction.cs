/*
 * A categorized, named action with the access rights it has by default.
 */
namespace Cyriren.Security;

public interface ISecurityAction
{
    string Category { get; }
    string Name { get; }
    AccessRights DefaultAccessRights { get; }
}
