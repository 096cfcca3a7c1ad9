/*
 * Extension helpers for Element visibility. They map intent-named calls onto SetVisibility with
 * one of three states (Hidden, VisibleDisabled, VisibleEnabled), pass along an optional context,
 * and read the state back; FindParent walks up the Parent chain.
 */
using Cyriren.Presentation.Elements;

namespace System;

public static class ComponentsExtensionMethods
{
    internal static T FindParent<T>( this Element self )
        where T : Element
    {
        // The walk starts at the parent, so the element itself is never returned, even if it is a
        // T.
        Element parent = self.Parent;

        while( parent != null && !( parent is T ) )
        {
            parent = parent.Parent;
        }

        // Returns the nearest ancestor of type T, or null when the chain ends without one.
        return (T)parent;
    }

    internal static void Hide( this Element self, string context=null )
    { 
        self.SetVisibility( Visibility.Hidden, context ); 
    }

    internal static void ShowButDisable( this Element self, string context=null )
    { 
        self.SetVisibility( Visibility.VisibleDisabled, context ); 
    }

    internal static void ShowAndEnable( this Element self, string context=null )
    { 
        self.SetVisibility( Visibility.VisibleEnabled, context  );
    }

    internal static void HideIfTrueOrShow( this Element self, bool codition, string context = null )
    {
        // True hides the element; false shows and enables it, never choosing the disabled state.
        self.SetVisibility( codition ? Visibility.Hidden : Visibility.VisibleEnabled, context );
    }

    internal static void ShowIfTrueOrHide( this Element self, bool codition, string context = null )
    {
        self.SetVisibility( codition ? Visibility.VisibleEnabled : Visibility.Hidden, context );
    }

    internal static bool IsHidden( this Element self )
    {
        return self.Visibility == Visibility.Hidden;
    }

    internal static bool IsVisible( this Element self )
    {
        return self.IsVisibleAndEnabled() || self.IsVisibleAndDisabled();
    }

    internal static bool IsVisibleAndEnabled( this Element self )
    {
        return self.Visibility == Visibility.VisibleEnabled;
    }

    internal static bool IsVisibleAndDisabled( this Element self )
    {
        return self.Visibility == Visibility.VisibleDisabled;
    }
}
