/*
 * Kinds of role a security role can have: participant, guest or admin.
 */
namespace Cyriren.Security;

public enum RoleType
{
    Participant,
    Guest,
    Admin
}
