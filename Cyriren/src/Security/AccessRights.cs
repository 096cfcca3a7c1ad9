/*
 * Access states for a security action: unspecified, granted, or denied.
 */
namespace Cyriren.Security;

public enum AccessRights
{
    NotSpecified,
    Granted,
    Denied
}
