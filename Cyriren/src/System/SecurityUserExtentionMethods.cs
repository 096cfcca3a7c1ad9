/*
 * Reports whether a user is in any of the given roles, stopping at the first match; an empty
 * sequence gives false.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Cyriren.Security;

namespace System;

[ EditorBrowsable( EditorBrowsableState.Never ) ]
public static class SecurityUserExtentionMethods
{
    public static bool IsUserInOneOfRoles( this IUser self, IEnumerable<string> roles )
    {
        foreach( string role in roles )
        {
            if( self.IsInRole( role ) )
                return true;
        }

        return false;
    }
}
