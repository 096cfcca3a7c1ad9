/*
 * Parses expression text into an access rule, returning any error text via out.
 */
namespace Cyriren.Security.Internal
{
    internal interface IAccessExpressionParser
    {
        IAccessRule Parse(string expression, out string error);
    }
}
