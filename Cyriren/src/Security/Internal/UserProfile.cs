/*
 * Holds one profile of a user, with its owner, the user it stands in for and an attached object.
 * AllProfileRoles starts empty, and SecurityContext reads it for role membership and role
 * permissions. ToString reads Owner.Login, so Owner must be set.
 */
using System.Collections.Generic;

namespace Cyriren.Security.Internal
{
	internal class UserProfile : IUserProfile
	{
		public UserProfile(object id, User owner, User insteadOfUser)
		{
			Id = id;
			Owner = owner;
			InsteadOfUser = insteadOfUser;
			AllProfileRoles = new List<Role>();
		}

		public object Id { get; }
		public User Owner { get; }
		public User InsteadOfUser { get; }
		public string Name { get; set; }
		public string Description { get; set; }

		public object AttachedObject { get; set; }

		public List<Role> AllProfileRoles { get; }


		IUser IUserProfile.Owner => Owner;
		IUser IUserProfile.InsteadOfUser => InsteadOfUser;

		public override string ToString()
		{
			return $"Профиль '{Name}' пользователя '{Owner.Login}'";
		}
	}
}
