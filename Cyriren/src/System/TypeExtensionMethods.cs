/*
 * Reflection helpers for type substitutability, generic argument lookup and a cached walk over
 * declared properties. Is compares a type against a base that may be closed, an open generic
 * definition, a partially open generic or a generic parameter, recursing into the type arguments.
 * GetGenericArguments searches the type, its interfaces and its base classes for a construction of
 * a given generic definition and returns that construction's arguments. GetAllDeclaredPropertiesEx
 * caches, per type, the properties declared across the type's hierarchy, stopping before any type
 * from the Element assembly.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Cyriren.Presentation.Elements;

namespace System;

[ EditorBrowsable( EditorBrowsableState.Never ) ]
public static class TypeExtensionMethods
{
    /// <summary>
    /// A shared empty result for GetGenericArguments; callers test Length rather than checking for
    /// null.
    /// </summary>
    private static readonly Type[] _emptyTypes = new Type[0];

    public static bool Is( this Type type, Type baseType )
    {
        if( type == null || baseType == null )
            return false;

        // Passes null as the current parameter, so no argument position is skipped at the top
        // level.
        return Is( type, baseType, null );
    }

    /// <summary>
    /// Determines whether the specified type is equal or inherits from base type and therefore is substitutable with it.<br />
    /// <br />Examples:<br />
    /// 1) typeof(string).Is(typeof(object)) == true<br />
    /// 2) typeof(List&lt;string&gt;).Is(typeof(IList&lt;&gt;)) == true<br />
    /// 3) typeof(List&lt;string&gt;).Is(typeof(IList&lt;string&gt;)) == true<br />
    /// 4) typeof(Dictionary&lt;int,string&gt;).Is(typeof(IDictionary&lt;,&gt;)) == true<br />
    /// </summary>
    private static bool Is( this Type type, Type baseType, Type currentParamType )
    {
        if( type == null || baseType == null )
            return false;

        if( type == baseType )
            return true;

        TypeInfo typeInfo = type.GetTypeInfo();
        TypeInfo baseInfo = baseType.GetTypeInfo();

        // When the base is a generic parameter, the type must satisfy all of that parameter's
        // constraints.
        if( baseType.IsGenericParameter )
        {
            return type.Is( baseInfo.GetGenericParameterConstraints(), currentParamType );
        }
        else if( !baseInfo.ContainsGenericParameters )
        {
            return baseInfo.IsAssignableFrom( typeInfo );
        }
        else if( baseInfo.IsInterface )
        {
            // An open definition such as IList<> matches when the type implements any construction
            // of it.
            if( baseInfo.IsGenericTypeDefinition )
                return type.GetGenericArguments( baseType ).Length != 0;

            Type baseDefenition = baseType.GetGenericTypeDefinition();
            Type[] args = type.GetGenericArguments( baseDefenition );

            if( args.Length == 0 )
                return false;

            Type[] baseParams = baseInfo.GenericTypeArguments;

            for( int i = 0; i < args.Length; i++ )
            {
                // Positions whose base argument equals currentParamType are skipped; each
                // recursive call passes the base argument it is checking as the new
                // currentParamType.
                if( baseParams[i] == currentParamType )
                    continue;

                if( !args[i].Is( baseParams[i], baseParams[i] ) )
                    return false;
            }

            return true;
        }

        // Here the base is not an interface, and an interface type cannot inherit from a
        // non-interface type, so an interface never matches.
        if( typeInfo.IsInterface )
            return false;

        Type definition = baseType.GetGenericTypeDefinition();
        TypeInfo current = typeInfo;

        // Walks the base chain up to, but not including, object, looking for a construction of the
        // same generic definition.
        while( current.AsType() != typeof( object ) )
        {
            if( current.IsGenericType && current.GetGenericTypeDefinition() == definition )
            {
                if( baseInfo.IsGenericTypeDefinition )
                    return true;

                Type[] args = current.GenericTypeArguments;
                Type[] baseParams = baseInfo.GenericTypeArguments;

                for( int i = 0; i < args.Length; i++ )
                {
                    if( baseParams[i] == currentParamType )
                        continue;

                    if( !args[i].Is( baseParams[i], baseParams[i] ) )
                        return false;
                }

                return true;
            }

            current = current.BaseType.GetTypeInfo();
        }

        return false;
    }

    private static bool Is( this Type type, Type[] baseTypes, Type currentParamType )
    {
        var t = type.GetTypeInfo();

        if( type.IsGenericParameter )
        {
            // When the type is itself a generic parameter, its constraints must equal the required
            // ones exactly, with the same count and the same order.
            Type[] constraints = t.GetGenericParameterConstraints();

            if( constraints.Length != baseTypes.Length )
                return false;

            for( int i = 0; i < baseTypes.Length; i++ )
            {
                if( constraints[i] != baseTypes[i] )
                    return false;
            }

            return true;
        }

        // Otherwise the type must satisfy every constraint; an empty constraint list gives true.
        foreach( Type baseType in baseTypes )
        {
            if( !type.Is( baseType, currentParamType ) )
                return false;
        }

        return true;
    }

    public static Type GetGenericArgument( this Type type, Type genericBase )
    {
        var types = type.GetGenericArguments( genericBase );

        // Returns null when no construction of genericBase is found.
        if( types.Length < 1 )
            return null;

        return types[ 0 ];
    }

    public static Type[] GetGenericArguments( this Type type, Type genericBase )
    {
        if( type == null )
            throw new ArgumentNullException( nameof( type ) );

        if( genericBase == null )
            throw new ArgumentNullException( nameof( genericBase ) );

        var t = type.GetTypeInfo();
        var g = genericBase.GetTypeInfo();

        if( g.IsGenericTypeDefinition == false )
            throw new ArgumentException( "Type is not generic definition type", nameof( genericBase ) );

        // The search order is the type itself, then all its interfaces, then each base class, and
        // the first construction found wins. For example, Dictionary<int,string> with
        // IDictionary<,> yields int and string from the implemented interface.
        List<Type> visitedTypes = new List<Type> { type };

        visitedTypes.AddRange( t.ImplementedInterfaces );

        while( t.BaseType != null )
        {
            t = t.BaseType.GetTypeInfo();
            visitedTypes.Add( t.AsType() );
        }

        foreach( var item in visitedTypes )
        {
            TypeInfo tt = item.GetTypeInfo();
            if( tt.IsGenericType )
            {
                if( item == genericBase )
                    return tt.GenericTypeArguments;

                if( item.GetGenericTypeDefinition() == genericBase )
                    return item.GenericTypeArguments;
            }
        }

        return _emptyTypes;
    }

    private static Dictionary<Type, List<PropertyInfo>> _propertiesMap = new Dictionary<Type, List<PropertyInfo>>();

    public static IEnumerable<PropertyInfo> GetAllDeclaredPropertiesEx( this Type self )
    {
        // The first call for a type fills the cache, and later calls return the stored list.
        return _propertiesMap.GetOrAdd( self, type => GetAllDeclaredPropertiesInternal( type ).ToList() ); // must enumerate
    }

    private static IEnumerable<PropertyInfo> GetAllDeclaredPropertiesInternal( Type self )
    {
        var elementAssembly = typeof( Element ).GetTypeInfo().Assembly.FullName;

        TypeInfo currentType = self?.GetTypeInfo();

        Stack<TypeInfo> typeStack = new Stack<TypeInfo>();

        // Stops at the first type from Element's assembly, so properties declared in that
        // assembly's types are excluded; a null type yields nothing.
        while( currentType != null && currentType.Assembly.FullName != elementAssembly )
        {
            typeStack.Push( currentType );

            currentType = currentType.BaseType?.GetTypeInfo();
        }

        // Popping the stack yields the most-base collected type first, so base properties come
        // before derived ones.
        while( typeStack.Count > 0 )
        {
            currentType = typeStack.Pop();

            foreach( var property in currentType.DeclaredProperties )
            {
                yield return property;
            }
        }
    }
}
