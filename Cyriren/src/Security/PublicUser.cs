/*
 * Default user with a fixed login and display name that is granted every action and counted in
 * every role.
 */
namespace Cyriren.Security
{
    /// <summary>
    /// Пользователь системы Cyriren по умолчанию.
    /// </summary>
    internal class PublicUser : IUser
    {
        public string Login { get { return "user"; } }

        public string Name { get { return "Пользователь"; } }

        public bool IsActionGranted(string actionName, object subject = null) { return true; }

        public bool IsInRole(string roleName) { return true; }
    }
}
