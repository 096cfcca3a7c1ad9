/*
 * Returns a new DefaultSecurityContext on each call, wrapped in an already completed task.
 */
using Cyriren.Services;

namespace Cyriren.Security
{
  class DefaultSecurityService : ISecurityService
  {
    public Task<ISecurityContext> OpenContext()
      => Task.FromResult((ISecurityContext)new DefaultSecurityContext());
  }
}
