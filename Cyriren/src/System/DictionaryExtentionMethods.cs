/*
 * Lookup helpers over IDictionary: they return a fallback instead of throwing on a missing key,
 * add a value on first access, or remove a key and report whether it was there.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace System
{
    [EditorBrowsable( EditorBrowsableState.Never )]
    public static class DictionaryExtentionMethods
    {
        public static VALUE GetOrAdd<KEY, VALUE>( this IDictionary<KEY, VALUE> dictionary, KEY key, Func<KEY, VALUE> factory )
        {
            // The factory runs only on a miss, and its result is stored, so later calls for the
            // same key return that stored value.
            if( !dictionary.TryGetValue( key, out VALUE value ) )
            {
                value = factory( key );
                dictionary.Add( key, value );
            }

            return value;
        }

        public static VALUE GetOrDefault<KEY, VALUE>( this IDictionary<KEY, VALUE> dictionary, KEY key )
        {
            // A null key returns the default before TryGetValue is reached, since TryGetValue on
            // Dictionary would throw ArgumentNullException.
            if( key == null )
                return default;

            if( dictionary.TryGetValue( key, out var value ) )
                return value;

            return default;
        }

        public static VALUE GetOrDefault<KEY, VALUE>( this IDictionary<KEY, VALUE> dictionary, KEY key, VALUE defaultValue )
        {
            if( key == null )
                return defaultValue;

            if( dictionary.TryGetValue( key, out var value ) )
                return value;

            return defaultValue;
        }

        public static VALUE GetOrDefault<KEY, VALUE>( this IDictionary<KEY, VALUE> dictionary, KEY key, Func<KEY, VALUE> getDefaultValue )
        {
            // The delegate is still called for a null key and receives null as its argument.
            if( key == null )
                return getDefaultValue( key );

            if( dictionary.TryGetValue( key, out VALUE value ) )
                return value;

            return getDefaultValue( key );
        }

        public static bool TryRemove<KEY, VALUE>( this IDictionary<KEY, VALUE> dictionary, KEY key )
        {
            // Returns true only when the key was present and has been removed.
            if( dictionary.ContainsKey( key ) )
            {
                dictionary.Remove( key );
                return true;
            }

            return false;
        }
    }
}
