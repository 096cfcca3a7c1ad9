/*
 * User with a login and a name; action checks take an optional subject that defaults to null.
 */
namespace Cyriren.Security;

public interface IUser
{
	string Login { get; }
	string Name { get; }
	bool IsActionGranted(string actionName, object subject = null);
	bool IsInRole(string roleName);
}
