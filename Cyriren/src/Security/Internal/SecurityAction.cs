/*
 * Describes a named action that permissions refer to, with a default access value used when no
 * permission decides. StartApplication defaults to Denied, and other actions default to
 * NotSpecified.
 */
namespace Cyriren.Security.Internal
{
	/// <summary>
	/// Представляет действие безопасности
	/// </summary>
	internal class SecurityAction : ISecurityAction
	{
		public static readonly SecurityAction StartApplication = new SecurityAction(nameof(StartApplication))
		{
			DefaultAccessRights = AccessType.Denied
		};

		public SecurityAction(string name)
		{
			Name = name;
			DefaultAccessRights = AccessType.NotSpecified;
		}

		public string Name { get; }
		public string Key => Name?.ToLower();
		public AccessType DefaultAccessRights { get; set; }
		public string Category { get; set; }
		public string DisplayName { get; set; }
		public string Description { get; set; }


		/// <summary>
		/// The interface exposes the default as the AccessRights value read from the stored
		/// AccessType.
		/// </summary>
		AccessRights ISecurityAction.DefaultAccessRights =>
			DefaultAccessRights.Rights;
	}
}
