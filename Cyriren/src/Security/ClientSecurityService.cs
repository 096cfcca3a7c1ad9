/*
 * Builds an in-memory security domain from the model that a subclass returns through the protected
 * OpenContext, then picks the owner's profile. The explicit ISecurityService.OpenContext runs the
 * collectors in a fixed order: actions, roles, groups, users. The order matters because each step
 * looks up what earlier steps stored on the shared Internal.SecurityDomain. Permissions resolve
 * action names, groups and users resolve role names, users resolve group names, and profiles
 * resolve other users. Any validation failure (an empty name, a duplicate, an unknown or guest
 * reference, or a parent cycle) throws ArgumentException and aborts the whole build.
 */
using Cyriren.Security.Internal;
using Cyriren.Security.Models;
using Cyriren.Services;
using System.Threading.Tasks;

namespace Cyriren.Security;

public abstract class ClientSecurityService : ISecurityService
{
    /// <summary>
    /// Returns the raw model together with the owner login and the requested profile id, which the
    /// interface implementation below consumes.
    /// </summary>
    protected abstract Task<Models.SecurityContext> OpenContext();

    /// <summary>
    /// Converts model actions into internal actions, starting from the built-in StartApplication.
    /// Each new action is checked against the earlier ones in three ways: a duplicate key, a key
    /// equal to an earlier lowercased category, and a lowercased category equal to an earlier key.
    /// </summary>
    private void CollectActions(Models.SecurityDomain domainModel, Internal.SecurityDomain securityDomain)
    {
        var actions = new List<Internal.SecurityAction>();
        // Added first, so a model action whose key matches StartApplication is rejected as a
        // duplicate.
        actions.Add(Internal.SecurityAction.StartApplication);
        foreach (var action in domainModel.Actions)
        {
            if (actions.Any(x => x.Key == action.Key))
            {
                throw new ArgumentException($"Попытка дважды зарегистрировать дейстивие с именем '{action.Name}'");
            }
            if (actions.Any(x => x.Category?.ToLower() == action.Key))
            {
                throw new ArgumentException($"Попытка одновременно зарегистрировать дейстивие и категорию с именем '{action.Name}'");
            }
            if (actions.Any(x => x.Key == action.Category?.ToLower()))
            {
                throw new ArgumentException($"Попытка одновременно зарегистрировать дейстивие и категорию с именем '{action.Category}'");
            }
            // Any DefaultRights value other than Granted or Denied stays NotSpecified.
            AccessType accessTypeDefaultRights = AccessType.NotSpecified;
            if (action.DefaultRights == AccessRights.Granted)
            {
                accessTypeDefaultRights = AccessType.Granted;
            }
            if (action.DefaultRights == AccessRights.Denied)
            {
                accessTypeDefaultRights = AccessType.Denied;
            }
            actions.Add(new Internal.SecurityAction(action.Name!)
            {
                DefaultAccessRights = accessTypeDefaultRights,
                Category = action.Category,
                DisplayName = action.DisplayName,
                Description = action.Description
            });
        }

        // Replaces the domain's actions. CollectPermissions later reads this collection and may
        // add to it.
        securityDomain.Actions = new SecurityActionCollection(actions);
    }

    /// <summary>
    /// Works in passes. First it adds admin and guest, then every model role with its
    /// StartApplication grant, then parent links and permissions, and finally a cycle check on
    /// every role. Parents are linked in a separate pass so that a role can name a parent declared
    /// after it.
    /// </summary>
    private void CollectRoles(Models.SecurityDomain domainModel, Internal.SecurityDomain securityDomain)
    {
        var roles = new List<Internal.Role>
        {
            new Internal.Role(domainModel.AdminRole.Name!, RoleType.Admin)
            {
                DisplayName = domainModel.AdminRole.DisplayName
            }
        };

        var guestRole = new Internal.Role(domainModel.GuestRole.Name!, RoleType.Guest)
        {
            DisplayName = domainModel.GuestRole.DisplayName
        };
        roles.Add(guestRole);

        // Guest permissions resolve against the actions already collected. The admin role receives
        // no model permissions here.
        guestRole.Permissions.AddRange(CollectPermissions(domainModel.GuestRole.Permissions, securityDomain));

        foreach (var role in domainModel.Roles)
        {
            string? roleName = role.Name;
            if (roleName.IsNullOrEmpty())
            {
                throw new ArgumentException("Попытка зарегистрировать роль с пустым именем");
            }
            // Compared against the whole list, admin and guest included, so a model role cannot
            // reuse either of their names.
            if (roles.Any(x => x.Key == role.Key))
            {
                throw new ArgumentException($"Попытка дважды зарегистрировать роль с именем '{roleName}'");
            }
            var r = new Internal.Role(roleName, RoleType.Participant)
            {
                DisplayName = role.DisplayName,
                Description = role.Description
            };

            // Every participant role gets a GrantIfNotDenyPermission on StartApplication whose
            // predicate always returns true.
            r.Permissions.Add(
                new GrantIfNotDenyPermission(x => true)
                {
                    Action = Internal.SecurityAction.StartApplication
                });

            roles.Add(r);
        }

        foreach (var role in domainModel.Roles)
        {
            // Cannot fail: the previous loop either added every model role or threw.
            var r = roles.First(x => x.Key == role.Key);
            foreach (var parentRoleName in role.ParentRoleNames)
            {
                // The parent name is lowercased before it is matched against Key. An admin parent
                // is allowed; a guest parent is rejected below.
                var parentRole = roles.FirstOrDefault(x => x.Key == parentRoleName?.ToLower());
                if (parentRole == null)
                {
                    throw new ArgumentException($"Попытка сослаться на неизвестную родительскую роль с именем '{parentRoleName}' у роли '{role.Name}'");
                }
                if (parentRole.Type == RoleType.Guest)
                {
                    throw new ArgumentException($"Попытка сослаться на гостевую роль с именем '{parentRoleName}' у роли '{role.Name}'");
                }
                // A parent listed more than once is linked only once.
                if (!r.ParentRoles.Contains(parentRole))
                {
                    r.ParentRoles.Add(parentRole);
                }
            }
            r.Permissions.AddRange(CollectPermissions(role.Permissions, securityDomain));
        }

        // Runs only after all links exist, so cycles are found whatever order the roles were
        // declared in.
        foreach (var role in roles)
        {
            CheckParentChildRelationCycles(role);
        }

        securityDomain.Roles = new RoleCollection(roles);
    }

    /// <summary>
    /// Depth-first walk up from role using an explicit stack; reaching role again means a cycle.
    /// Trace: A has parent B and B has parent A. Pop A and push B; pop B, whose parent is A, which
    /// is the start, so it throws. The visited list expands a shared ancestor only once. Only
    /// cycles through the starting role are detected, which is why the caller runs the check for
    /// every role.
    /// </summary>
    private void CheckParentChildRelationCycles(Internal.Role role)
    {
        if (role.ParentRoles.Count == 0)
        {
            return;
        }
        var stack = new Stack<Internal.Role>();
        var visited = new List<Internal.Role>();
        stack.Push(role);
        while (stack.Count > 0)
        {
            var r = stack.Pop();
            foreach (var parent in r.ParentRoles)
            {
                if (parent == role)
                {
                    // r is the role whose parent list leads back to the starting role.
                    throw new ArgumentException($"Обнаружена циклическая зависимость между ролью '{role.Name}' и ролью '{r.Name}'");
                }
                if (!visited.Contains(parent))
                {
                    visited.Add(parent);
                    stack.Push(parent);
                }
            }
        }
    }

    /// <summary>
    /// Same walk as the role overload, following ParentGroups instead.
    /// </summary>
    private void CheckParentChildRelationCycles(Internal.Group group)
    {
        if (group.ParentGroups.Count == 0)
        {
            return;
        }
        var stack = new Stack<Internal.Group>();
        var visited = new List<Internal.Group>();
        stack.Push(group);
        while (stack.Count > 0)
        {
            var g = stack.Pop();
            foreach (var parent in g.ParentGroups)
            {
                if (parent == group)
                {
                    throw new ArgumentException($"Обнаружена циклическая зависимость между группой '{group.Name}' и группой '{g.Name}'");
                }
                if (!visited.Contains(parent))
                {
                    visited.Add(parent);
                    stack.Push(parent);
                }
            }
        }
    }

    /// <summary>
    /// Expands each model permission into one internal permission per matched action: every action
    /// in the category named by ActionName, plus the action with exactly that name if one exists. A
    /// name that matches neither is registered as a new action, and the method throws only if that
    /// Add returns false. Example: ActionName 'reports' names a category of two actions and no
    /// action of its own, so it yields two permissions.
    /// </summary>
    private List<Internal.Permission> CollectPermissions(List<Models.Permission> permissions, Internal.SecurityDomain securityDomain)
    {
        var result = new List<Internal.Permission>();
        foreach (var permission in permissions)
        {
            var actions = securityDomain.Actions.GetAllCategoryActions(permission.ActionName);
            var action = securityDomain.Actions[permission.ActionName];
            if (action == null && actions.Count == 0)
            { // только явные имена
                action = new Internal.SecurityAction(permission.ActionName!);
                if (!securityDomain.Actions.Add(action))
                {
                    throw new ArgumentException($"Попытка назначить разрешение на неизвестное действие '{permission.ActionName}'");
                }
            }
            if (action != null)
            {
                actions.Add(action);
            }
            // Built once per model permission and shared by every entry expanded from it.
            var del = permission.BuildEvaluationDelegate();
            foreach (var a in actions)
            {
                // Permission types other than Grant and Deny produce no entries.
                if (permission.Type == Models.PermissionType.Grant)
                {
                    result.Add(new GrantIfNotDenyPermission(del)
                    {
                        SubjectType = permission.SubjectType,
                        Action = a
                    });
                }
                else if (permission.Type == Models.PermissionType.Deny)
                {
                    result.Add(new DenyPermission(del)
                    {
                        SubjectType = permission.SubjectType,
                        Action = a
                    });
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Same scheme as roles: create every group, then link parents, roles and permissions, then
    /// check cycles. Roles are read from securityDomain.Roles, so CollectRoles must run first.
    /// Unlike roles, no groups are built in.
    /// </summary>
    private void CollectGroups(Models.SecurityDomain domainModel, Internal.SecurityDomain securityDomain)
    {
        var groups = new List<Internal.Group>();
        foreach (var group in domainModel.Groups)
        {
            var name = group.Name;
            if (name.IsNullOrEmpty())
            {
                throw new ArgumentException("Попытка зарегистрировать группу с пустым именем");
            }
            if (groups.Any(x => x.Key == group.Key))
            {
                throw new ArgumentException($"Попытка дважды зарегистрировать группу с именем '{group.Name}'");
            }
            groups.Add(new Internal.Group(name!)
            {
                DisplayName = group.DisplayName,
                Description = group.Description
            });
        }

        foreach (var group in domainModel.Groups)
        {
            var g = groups.First(x => x.Key == group.Key);
            foreach (var parentGroupName in group.ParentGroupNames)
            {
                // The parent name is lowercased before matching, as it is for roles.
                var parentGroup = groups.FirstOrDefault(x => x.Key == parentGroupName?.ToLower());
                if (parentGroup == null)
                {
                    throw new ArgumentException($"Попытка сослаться на неизвестную родительскую группу с именем '{parentGroupName}' в группе '{g.Name}'");
                }
                if (!g.ParentGroups.Contains(parentGroup))
                {
                    g.ParentGroups.Add(parentGroup);
                }
            }
            foreach (var roleName in group.RoleNames)
            {
                var role = securityDomain.Roles[roleName];
                // A null result from the role indexer counts as an unknown role.
                if (role == null)
                {
                    throw new ArgumentException($"Попытка сослаться на неизвестную роль с именем '{roleName}' в группе '{group.Name}'");
                }
                if (role.Type == RoleType.Guest)
                {
                    throw new ArgumentException($"Попытка сослаться на гостевую роль в группе '{group.Name}'");
                }
                if (!g.Roles.Contains(role))
                {
                    g.Roles.Add(role);
                }
            }
            g.Permissions.AddRange(CollectPermissions(group.Permissions, securityDomain));
        }

        foreach (var group in groups)
        {
            CheckParentChildRelationCycles(group);
        }

        securityDomain.Groups = new GroupCollection(groups);
    }

    /// <summary>
    /// Creates users, then links groups and roles from the collections already stored on the
    /// domain, and adds permissions. Profiles come last because CollectProfiles looks users up
    /// through securityDomain.Users, and a profile may act in place of another user.
    /// </summary>
    private void CollectUsers(Models.SecurityDomain domainModel, Internal.SecurityDomain securityDomain)
    {
        var users = new List<Internal.User>();
        foreach (var user in domainModel.Users)
        {
            var login = user.Login;
            if (login.IsNullOrEmpty())
            {
                throw new ArgumentException("Попытка зарегистрировать пользователя с пустым логином");
            }
            if (users.Any(x => x.Key == user.Key))
            {
                throw new ArgumentException($"Попытка дважды зарегистрировать пользователя с логином '{user.Login}'");
            }
            users.Add(new Internal.User(login!)
            {
                DisplayName = user.DisplayName,
                Description = user.Description
            });
        }

        foreach (var user in domainModel.Users)
        {
            var u = users.First(x => x.Key == user.Key);
            foreach (var parentGroupName in user.ParentGroupNames)
            {
                var parentGroup = securityDomain.Groups[parentGroupName];
                if (parentGroup == null)
                {
                    throw new ArgumentException($"Попытка сослаться на неизвестную родительскую группу с именем '{parentGroupName}' у пользователя '{u.Login}'");
                }
                if (!u.ParentGroups.Contains(parentGroup))
                {
                    u.ParentGroups.Add(parentGroup);
                }
            }
            foreach (var roleName in user.RoleNames)
            {
                var role = securityDomain.Roles[roleName];
                if (role == null)
                {
                    throw new ArgumentException($"Попытка сослаться на неизвестную роль с именем '{roleName}' у пользователя '{u.Login}'");
                }
                if (role.Type == RoleType.Guest)
                {
                    throw new ArgumentException($"Попытка сослаться на гостевую роль у пользователя '{u.Login}'");
                }
                if (!u.Roles.Contains(role))
                {
                    u.Roles.Add(role);
                }
            }
            u.Permissions.AddRange(CollectPermissions(user.Permissions, securityDomain));
        }

        // Must be stored before the profile loop, which resolves the owner and any substitute
        // login through this collection.
        securityDomain.Users = new UserCollection(users);

        foreach (var user in domainModel.Users)
        {
            // Matched by Login here, while the earlier loops match by Key.
            var u = users.First(x => x.Login == user.Login);
            u.Profiles.AddRange(CollectProfiles(user, securityDomain));
        }
    }

    /// <summary>
    /// Computes a profile's roles from the AllUserRoles of the substitute user, or of the owner if
    /// there is none. The names are lowercased, intersected with RoleNamesToIntersect when that
    /// list is not empty, then reduced by RoleNamesToExclude. Example: roles {admin, editor,
    /// viewer}, intersect [Editor, Viewer] and exclude [viewer] leave {editor}.
    /// </summary>
    private List<Internal.UserProfile> CollectProfiles(Models.User userModel, Internal.SecurityDomain securtiyDomain)
    {
        var user = securtiyDomain.Users[userModel.Login!];
        var profiles = new List<Internal.UserProfile>();
        foreach (var profileModel in userModel.Profiles)
        {
            if (profileModel.Id == null)
            {
                throw new ArgumentException($"Попытка создать профиль с пустым идентификатором у пользователя '{userModel.Login}'");
            }
            // Ids only need to be unique within one user.
            if (profiles.Any(x => x.Id == profileModel.Id))
            {
                throw new ArgumentException($"Попытка повторно создать профиль с идентификатором '{profileModel.Id}' в профиле '{profileModel.Name}' пользователя '{userModel.Login}'");
            }
            var insteadOfUser = securtiyDomain.Users[profileModel.InsteadOfUserLogin];
            // An empty substitute login is allowed and falls back to the owner; a non-empty login
            // that is not found throws.
            if (!profileModel.InsteadOfUserLogin.IsNullOrEmpty() && insteadOfUser == null)
            {
                throw new ArgumentException($"Попытка сослаться на неизвестного пользователя '{profileModel.InsteadOfUserLogin}' в профиле '{profileModel.Name}' пользователя '{userModel.Login}'");
            }
            insteadOfUser = insteadOfUser ?? user;
            var allRoleNames = new HashSet<string?>(insteadOfUser.AllUserRoles.Select(x => x.Name?.ToLower()));
            if (profileModel.RoleNamesToIntersect.Count > 0)
            {
                allRoleNames.IntersectWith(profileModel.RoleNamesToIntersect.Where(x => x != null).Select(x => x?.ToLower()));
            }
            allRoleNames.ExceptWith(profileModel.RoleNamesToExclude.Where(x => x != null).Select(x => x?.ToLower()));
            // The owner always stays user, and insteadOfUser supplies the roles the profile acts
            // with.
            var profile = new Internal.UserProfile(profileModel.Id!, user, insteadOfUser)
            {
                Name = profileModel.Name,
                Description = profileModel.Description,
                AttachedObject = profileModel.AttachedObject
            };
            // Each surviving lowercased name is turned back into a role through the domain role
            // indexer.
            profile.AllProfileRoles.AddRange(allRoleNames.Select(x => securtiyDomain.Roles[x]));
            profiles.Add(profile);
        }
        return profiles;
    }

    /// <summary>
    /// Builds a new domain on every call, in collector order. An unknown owner gets a temporary
    /// user holding only the guest role, named 'Гость' when the login is null. That user is not
    /// added to the domain's users.
    /// </summary>
    async Task<ISecurityContext> ISecurityService.OpenContext()
    {
        var securityContext = await OpenContext();
        var securityDomain = new Internal.SecurityDomain()
        {
            Name = securityContext.Domain.Name
        };
        CollectActions(securityContext.Domain, securityDomain);
        CollectRoles(securityContext.Domain, securityDomain);
        CollectGroups(securityContext.Domain, securityDomain);
        CollectUsers(securityContext.Domain, securityDomain);
        var user = securityDomain.Users[securityContext.OwnerUserLogin!];
        if (user == null)
        {
            user = new Internal.User(securityContext.OwnerUserLogin ?? "Гость");
            user.Roles.Add(securityDomain.Roles.Guest);
        }
        // Profile fallback: the requested id first, then the user's first profile, then a
        // generated 'Гость' profile that carries all of the user's roles.
        var profile = user.Profiles.FirstOrDefault(x => x.Id == securityContext.ProfileId);
        if (profile == null)
        {
            profile = user.Profiles.FirstOrDefault();
            if (profile == null)
            {
                profile = new Internal.UserProfile("Гость", user, user);
                profile.AllProfileRoles.AddRange(user.AllUserRoles.Cast<Internal.Role>());
            }
        }
        return new Internal.SecurityContext(securityDomain, profile);
    }
}
