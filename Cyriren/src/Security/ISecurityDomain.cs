/*
 * A named security domain grouping its actions, roles, groups and users.
 */
namespace Cyriren.Security;

public interface ISecurityDomain
{
    string Name { get; }

    ISecurityActionCollection Actions { get; }
    IRoleCollection Roles { get; }
    IGroupCollection Groups { get; }
    IUserCollection Users { get; }

}
