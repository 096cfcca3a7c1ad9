/*
 * Whether a permission grants or denies access.
 */
namespace Cyriren.Security.Models;

internal enum PermissionType
{
    Grant,
    Deny
}
