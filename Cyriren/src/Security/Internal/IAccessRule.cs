/*
 * An access rule that evaluates to true or false for given arguments.
 */
namespace Cyriren.Security.Internal;

internal interface IAccessRule
{
    bool Evaluate(object args);
}
