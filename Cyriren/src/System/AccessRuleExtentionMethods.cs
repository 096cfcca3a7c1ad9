/*
 * Sets an element's AccessRule either from a subject expression and an action or from role names,
 * falling back to AccessRule.Default when no criteria are given.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using Cyriren;
using Cyriren.Presentation.Elements;

namespace System;

[ EditorBrowsable( EditorBrowsableState.Never ) ]
public static class AccessRuleExtentionMethods
{
    public static void VisibleIfActionGranted( this Element self, string action, Expression<Func<object>> getSubjectExpression )
    {
        // The element gets the default rule only when both arguments are missing; if just one is
        // missing, a new AccessRule is still built.
        if( action == default && getSubjectExpression == default )
        {
            self.AccessRule = AccessRule.Default;
            return;
        }

        self.AccessRule = new AccessRule( getSubjectExpression, action );
    }

    public static void VisibleIfInRole( this Element self, string roleName )
    {
        VisibleIfInRoles( self, roleName );
    }

    public static void VisibleIfInRoles( this Element self, params string[] roles )
    {
        if( roles.Length == 0 )
        {
            self.AccessRule = AccessRule.Default;
            return;
        }

        self.AccessRule = new AccessRule( roles );
    }
}
