/*
 * Describes the current user and active profile, how to switch profiles, and the permission and
 * role checks.
 */
namespace Cyriren.Security
{
  public interface ISecurityContext
  {
    IUser Owner { get; }

    IUserProfile Profile { get; }

    event EventHandler ProfileChanged;

    Task ChangeProfile(IUserProfile profile, CancellationToken cancellationToken);

    bool IsActionGranted(string actionName, object subject = null);

    bool IsUserInRole(string roleName);
  }
}
