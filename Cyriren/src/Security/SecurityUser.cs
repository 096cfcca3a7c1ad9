/*
 * Defines a user whose roles and action rights are set once through a SecurityUserOptions builder
 * passed to the constructor. The builder starts with StartApplication granted, and each Grant or
 * Deny call replaces the rule for that action name. SetupUser then hands the builder's collections
 * to the user. Role and action-name lookups ignore case, and an action with no rule falls back to
 * the grant-all flag, which is off unless GrantAllActions was called.
 */
using System;
using System.Collections.Generic;

namespace Cyriren.Security
{
    public class SecurityUser : IUser
    {
        public SecurityUser(string login, string name, Action<SecurityUserOptions> buildOptions = null)
        {
            Login = login;
            Name = name;

            var options = new SecurityUserOptions();
        
            if(buildOptions != null) {
                // The callback runs before SetupUser, so every option it sets reaches the user.
                buildOptions(options);
            }

            options.SetupUser(this);
        }

        public string Login { get; }
        public string Name { get; }

        public class SecurityUserOptions
        {
            private HashSet<string> _roles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            private bool _grantAllActionsByDefault;
            private Dictionary<string, Func<object, bool>> _rightsMap = new Dictionary<string, Func<object, bool>>(StringComparer.OrdinalIgnoreCase);

            internal SecurityUserOptions()
            {
                // Without this default, a user with no rules could start the application only if
                // GrantAllActions is on.
                _rightsMap[SystemSecurityActions.StartApplication] = (_) => true;
            }

            public SecurityUserOptions AddRole(string roleName)
            {
                _roles.Add(roleName);
                return this;
            }

            public SecurityUserOptions AddRoles(string[] roleNames)
            {
                _roles.UnionWith(roleNames);
                return this;
            }

            public SecurityUserOptions DenyStartApplication()
            {
                _rightsMap[SystemSecurityActions.StartApplication] = (_) => false;
                return this;
            }

            /// <summary>Предоставлять доступ на все операции по умолчанию.</summary>
            public SecurityUserOptions GrantAllActions()
            {
                _grantAllActionsByDefault = true;
                return this;
            }

            public SecurityUserOptions GrantAction(string actionName)
            {
                // Assigning by key means the last call for an action wins: GrantAction("Edit")
                // followed by DenyAction("edit") denies it, since keys ignore case.
                _rightsMap[actionName] = (_) => true;
                return this;
            }

            public SecurityUserOptions GrantActionIfTrue(string actionName, Func<object, bool> isActionGranted)
            {
                _rightsMap[actionName] = isActionGranted;
                return this;
            }

            public SecurityUserOptions DenyAction(string actionName)
            {
                _rightsMap[actionName] = (_) => false;
                return this;
            }

            public SecurityUserOptions DenyActionIfTrue(string actionName, Func<object, bool> isActionDenied)
            {
                // The condition is inverted, so every stored rule answers whether the action is
                // granted.
                _rightsMap[actionName] = (x) => !isActionDenied(x);
                return this;
            }

            internal void SetupUser(SecurityUser user)
            {
                user._roles = _roles;
                user._rightsMap = _rightsMap;
                user._grantAllActionsByDefault = _grantAllActionsByDefault;
            }
        }

        public bool IsActionGranted(string actionName, object subject)
        {
            if (_rightsMap == null) {
                return _grantAllActionsByDefault;
            }
            // An unknown action gives null here, which sends it to the default flag.
            var func = _rightsMap.GetValueOrDefault(actionName);

            if (func == null) {
                return _grantAllActionsByDefault;
            }

            // The subject is passed to the rule unchanged; rules from GrantAction and DenyAction
            // ignore it.
            return func(subject);
        }

        private bool _grantAllActionsByDefault;
        private HashSet<string> _roles;
        private Dictionary<string, Func<object, bool>> _rightsMap;

        public bool IsInRole(string roleName)
        {
            if(_roles == null) {
                return false;
            }
            return _roles.Contains(roleName);
        }
    }
}
