/*
 * Throwing wrapper over IAccessExpressionParser.Parse. If no rule is produced and an error is
 * reported, it throws InvalidOperationException; a null rule with an empty error is returned as
 * null.
 */
using Cyriren.Security.Internal;
using System.ComponentModel;

namespace System;

[EditorBrowsable(EditorBrowsableState.Never)]
static class AccessExpressionParserExtentionMethods
{
    public static Cyriren.Security.Internal.IAccessRule Parse(this IAccessExpressionParser parser, string expression)
    {
        var rule = parser.Parse(expression, out var error);
        if (rule == null && !string.IsNullOrEmpty(error))
        {
            throw new InvalidOperationException(error);
        }
        return rule;
    }
}    
