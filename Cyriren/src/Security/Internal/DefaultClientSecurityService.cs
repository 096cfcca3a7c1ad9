/*
 * Opens a fixed in-memory security context. It holds a domain named "unknown" with one user,
 * "user", who has the role "admin", and that same login is set as the context owner.
 */
using System.Threading.Tasks;
using Cyriren.Security.Models;

namespace Cyriren.Security.Internal
{
	/// <summary>
	/// ���������� <see cref="ISecurityService" />  �� ������ ���������� ���������
	/// </summary>
	internal class DefaultClientSecurityService :
		ClientSecurityService
	{
		protected override Task<Models.SecurityContext> OpenContext()
		{
			var domain = new Models.SecurityDomain("unknown");
			// "admin" is the same name AdminRole gives itself.
			domain.Users.Add(new Models.User("user"){DisplayName="Пользователь"}.SetRoles("admin"));
			return Task.FromResult(new Models.SecurityContext
			{
				Domain = domain,
				OwnerUserLogin = "user"
			});
		}
	}
}
