/*
 * Service that opens a security context asynchronously for callers to query.
 */
using Cyriren.Security;

namespace Cyriren.Services
{
  public interface ISecurityService
  {
    Task<ISecurityContext> OpenContext();
  }
}
