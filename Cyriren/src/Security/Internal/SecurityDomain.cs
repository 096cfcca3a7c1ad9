/*
 * Groups the domain's actions, roles, groups and users, exposing each collection through
 * ISecurityDomain under its interface type. Every collection stays null until it is assigned.
 */
namespace Cyriren.Security.Internal
{
	/// <summary>
	/// Охватывает всю базу данных и содержит объекты безопасности.
	/// </summary>
	internal class SecurityDomain : ISecurityDomain
	{
		public string Name { get; set; }

		public SecurityActionCollection Actions { get; set; }
		public RoleCollection Roles { get; set; }
		public GroupCollection Groups { get; set; }
		public UserCollection Users { get; set; }

		public ISecurityDomain Domain => this;
		ISecurityActionCollection ISecurityDomain.Actions => Actions;
		IRoleCollection ISecurityDomain.Roles => Roles;
		IGroupCollection ISecurityDomain.Groups => Groups;
		IUserCollection ISecurityDomain.Users => Users;
	}
}
