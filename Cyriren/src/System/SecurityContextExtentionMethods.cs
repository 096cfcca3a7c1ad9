/*
 * Adds a check for whether the context's user holds any of the given roles.
 */
using Cyriren.Security;

namespace System
{
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static class SecurityContextExtentionMethods
  {
    public static bool IsUserInOneOfRoles(this ISecurityContext self, IEnumerable<string> roles)
    {
      // Stops at the first matching role, and an empty sequence yields false.
      foreach (var role in roles)
        if (self.IsUserInRole(role))
          return true;
      return false;
    }
  }
}
