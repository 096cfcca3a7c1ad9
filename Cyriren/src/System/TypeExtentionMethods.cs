/*
 * Reflection helpers: an Is test that extends assignability to open generic types and generic
 * parameters, a lookup of the type arguments a type supplies to a given generic definition, and a
 * cached list of the properties declared by a type's lineage above the Element assembly. Is picks
 * a branch from the shape of the base type and recurses through type arguments and parameter
 * constraints. Its interface branch relies on GetGenericArguments to find which construction the
 * type implements.
 */
using Cyriren.Presentation.Elements;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace System
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class TypeExtentionMethods
    {
        /// <summary>
        /// Returned by GetGenericArguments when nothing matches, so callers test Length rather than
        /// null.
        /// </summary>
        private static readonly Type[] _emptyTypes = new Type[0];

        /// <summary>
        /// Null on either side gives false; the private overload starts with no generic parameter
        /// under test.
        /// </summary>
        public static bool Is(this Type type, Type baseType)
        {
            if (type == null || baseType == null) return false;

            return type.Is(baseType, null);
        }

        /// <summary>
        /// The checks run in this order: identical types; base is a generic parameter; base is
        /// fully closed; base is an open or partly open interface; then an open or partly open
        /// class. currentParamType holds the parameter whose constraints are being tested, so a
        /// self-referencing constraint such as T : IComparable&lt;T&gt; skips that argument instead
        /// of recursing forever.
        /// </summary>
        private static bool Is(this Type type, Type baseType, Type currentParamType)
        {
            if (type == null || baseType == null) return false;
            if (type == baseType) return true;
            var typeInfo = type.GetTypeInfo();
            var baseTypeInfo = baseType.GetTypeInfo();

            // type must satisfy every type constraint of the parameter; typeof(string).Is(T) where
            // T : IComparable holds because string implements IComparable.
            if (baseType.IsGenericParameter)
            {
                return type.Is(baseTypeInfo.GetGenericParameterConstraints(), currentParamType);
            }

            // A fully closed base takes this path; typeof(List<int>).Is(typeof(IList<int>)) is
            // true.
            if (!baseTypeInfo.ContainsGenericParameters)
            {
                return baseTypeInfo.IsAssignableFrom(typeInfo);
            }

            if (baseTypeInfo.IsInterface)
            {
                // An unbound definition such as IEnumerable<> matches any construction the type
                // implements; List<int> yields [int], so the result is true.
                if (baseTypeInfo.IsGenericTypeDefinition)
                {
                    return type.GetGenericArguments(baseType).Length > 0;
                }

                // For a partly open interface such as IComparable<T>, each argument the type
                // supplies is checked against the matching interface argument, and a generic
                // parameter is resolved through its constraints.
                var genericDefinition = baseType.GetGenericTypeDefinition();
                var args = type.GetGenericArguments(genericDefinition);

                if (args.Length == 0) return false;
                var baseInterfaceArgs = baseTypeInfo.GenericTypeArguments;
                for (var i = 0; i < args.Length; i++)
                {
                    // Skipping the argument equal to the parameter under test stops the recursion
                    // for self-referencing constraints.
                    if (baseInterfaceArgs[i] == currentParamType)
                    {
                        continue;
                    }
                    if (!args[i].Is(baseInterfaceArgs[i], baseInterfaceArgs[i])) return false;
                }

                return true;
            }

            // base type is class
            // check that type or base type is the same generic class
            // or has the same generic definition
            if (typeInfo.IsInterface)
            {
                // An interface has no class in its base chain, so it cannot match a class base.
                return false;
            }

            var baseGenericDefinition = baseType.GetGenericTypeDefinition();
            var currentType = typeInfo;
            // Walks up the class chain to the first class built from the same generic definition;
            // for class C : Base<string>, Base<string> is reached one step up. Reaching object
            // without a match gives false.
            while (currentType.AsType() != typeof(object))
            {
                if (!currentType.IsGenericType || currentType.GetGenericTypeDefinition() != baseGenericDefinition)
                {
                    // передвигаемся вниз по иерархии
                    currentType = currentType.BaseType.GetTypeInfo();
                    continue;
                }

                // An unbound base such as Base<> matches any construction of it.
                if (baseTypeInfo.IsGenericTypeDefinition)
                {
                    return true;
                }

                var typeArgs = currentType.GenericTypeArguments;
                var baseTypeArgs = baseTypeInfo.GenericTypeArguments;
                for (var i = 0; i < typeArgs.Length; i++)
                {
                    // Each argument must equal the parameter under test or satisfy the base
                    // argument, which for a generic parameter means meeting its constraints; only
                    // the first matching class in the chain is examined.
                    if (baseTypeArgs[i] == currentParamType || typeArgs[i].Is(baseTypeArgs[i], baseTypeArgs[i]))
                    {
                        continue;
                    }

                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// If type is itself a generic parameter, its type constraints must equal baseTypes in the
        /// same order. Otherwise type must satisfy every entry, so an empty list is always met.
        /// Only type constraints are compared, because class, struct and new() do not appear in
        /// GetGenericParameterConstraints.
        /// </summary>
        private static bool Is(this Type type, Type[] baseTypes, Type currentParamType)
        {
            var typeInfo = type.GetTypeInfo();

            if (type.IsGenericParameter)
            {
                var constraints = typeInfo.GetGenericParameterConstraints();
                if (constraints.Length != baseTypes.Length) return false;
                for (var i = 0; i < baseTypes.Length; i++)
                {
                    if (constraints[i] != baseTypes[i]) return false;
                }

                return true;
            }

            foreach (var baseType in baseTypes)
            {
                if (!type.Is(baseType, currentParamType)) return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the first type argument, or null when nothing matches;
        /// Dictionary&lt;string,int&gt; against IDictionary&lt;,&gt; gives string.
        /// </summary>
        public static Type GetGenericArgument(this Type type, Type genericBase)
        {
            var arguments = type.GetGenericArguments(genericBase);
            if (arguments.Length < 1) return null;
            return arguments[0];
        }

        /// <summary>
        /// Searches the type, then its implemented interfaces, then each base class, and returns
        /// the arguments of the first generic entry built from genericBase. When a type implements
        /// the definition more than once, the order of ImplementedInterfaces decides which wins.
        /// Null arguments throw ArgumentNullException, and a base that is not a generic definition
        /// throws ArgumentException.
        /// </summary>
        public static Type[] GetGenericArguments(this Type type, Type genericBase)
        {
            if (type == null) throw new ArgumentNullException("type");
            if (genericBase == null) throw new ArgumentNullException("genericBase");

            var typeInfo = type.GetTypeInfo();
            if (!genericBase.GetTypeInfo().IsGenericTypeDefinition)
            {
                throw new ArgumentException("Type is not generic definition type", "genericBase");
            }

            var allTypes = new List<Type> { type };
            allTypes.AddRange(typeInfo.ImplementedInterfaces);

            while (typeInfo.BaseType != null)
            {
                typeInfo = typeInfo.BaseType.GetTypeInfo();
                allTypes.Add(typeInfo.AsType());
            }

            foreach (var baseType in allTypes)
            {
                var baseTypeInfo = baseType.GetTypeInfo();
                if (!baseTypeInfo.IsGenericType) continue;
                if (baseType == genericBase) return baseTypeInfo.GenericTypeArguments;
                if (baseType.GetGenericTypeDefinition() == genericBase) return baseType.GenericTypeArguments;
            }

            return _emptyTypes;
        }


        /// <summary>
        /// The lazy iterator is turned into a list before it is cached, so each cached entry is a
        /// finished list for its type.
        /// </summary>
        private static Dictionary<Type, List<PropertyInfo>> _propertiesMap = new Dictionary<Type, List<PropertyInfo>>();
        
        public static IEnumerable<PropertyInfo> GetAllDeclaredPropertiesEx(this Type self)
        {
            return _propertiesMap.GetOrAdd(self, (type) =>
            {
                return GetAllDeclaredPropertiesInternal(type).ToList();
            });
        }

        /// <summary>
        /// Deferred iterator, so nothing runs until enumeration. It climbs the base chain until it
        /// reaches a type from the assembly holding Element or the chain ends, pushing each type on
        /// a stack so popping yields base-most first. For MyButton : CustomButton : Button, with
        /// Button in that assembly, CustomButton's declared properties come before MyButton's and
        /// Button's are excluded. A type from that assembly, or null, yields nothing.
        /// </summary>
        private static IEnumerable<PropertyInfo> GetAllDeclaredPropertiesInternal(Type self)
        {
            var assemblyFullName = typeof(Element).GetTypeInfo().Assembly.FullName;

            // Create type info
            var typeInfo = self?.GetTypeInfo();

            // Init type stack
            var typeStack = new Stack<TypeInfo>();

            // Go trough types lineage until the elements assembly is reached
            while (typeInfo != null && typeInfo.Assembly.FullName != assemblyFullName)
            {
                // Add top
                typeStack.Push(typeInfo);

                // Go next step trough types lineage
                typeInfo = typeInfo.BaseType?.GetTypeInfo();
            }

            // Iterate types
            while (typeStack.Count > 0)
            {
                // Get type info
                typeInfo = typeStack.Pop();

                // Check type
                var properties = typeInfo.DeclaredProperties;

                // Iterate properties
                foreach (var property in properties)
                {
                    // Value
                    yield return property;
                }
            }
        }
    }
}
