/*
 * A profile of a user, with its Id, owner and display text.
 */
namespace Cyriren.Security
{
  public interface IUserProfile
  {
    object Id { get; }

    IUser Owner { get; }

    IUser InsteadOfUser { get; }

    string Name { get; }

    string Description { get; }
  }
}
