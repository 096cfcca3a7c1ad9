/*
 * Supplies a fixed security context: one built-in user with a single profile, and answers that
 * grant every action and every role.
 */
using Cyriren.Services;

namespace Cyriren.Security
{
  class DefaultSecurityContext : ISecurityContext
  {
    public DefaultSecurityContext()
    {
      var user = new User();
      Owner = user;
      // This profile is the only one, created in the User constructor, so First always finds it.
      Profile = user.Profiles.First();
    }

    public IUser Owner { get; }

    public IUserProfile Profile { get; }

    /// <summary>
    /// Returns an already completed task and leaves Profile as it was.
    /// </summary>
    public Task ChangeProfile(IUserProfile profile, CancellationToken cancellationToken)
      => Task.CompletedTask;

    public bool IsActionGranted(string actionName, object subject)
      => true;

    public bool IsUserInRole(string roleName)
      => true;

    public event EventHandler ProfileChanged;

    class User : IUser
    {
      public User()
      {
        Profiles = new[] { new UserProfile(this) };
      }

      public string Login => "user";

      public string Name => "Пользователь";

      public string Description => default;

      public IReadOnlyList<IUserProfile> Profiles { get; }

      public bool IsActionGranted(string actionName, object subject = null)
        => true;

      public bool IsInRole(string roleName)
        => true;
    }

    class UserProfile : IUserProfile
    {
      public UserProfile(User user)
      {
        // Each profile gets a fresh Guid, so each new context yields a different profile Id.
        Id = Guid.NewGuid();
        Owner = user;
      }

      public object Id { get; }

      public User Owner { get; }

      IUser IUserProfile.Owner => Owner;

      public IUser InsteadOfUser => default;

      public string Name => Owner.Name;

      public string Description => Owner.Description;
    }
  }
}
