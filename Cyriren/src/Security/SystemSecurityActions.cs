/*
 * Names built-in security actions; the value of StartApplication equals its own field name.
 */
namespace Cyriren.Security
{
    public static class SystemSecurityActions
    {
        public static readonly string StartApplication = nameof(StartApplication);
    }
}
