using System;
using System.Linq;
using System.Reflection;
using Cyriren.Presentation.Controllers;

namespace Cyriren.Presentation.Elements.Controllers
{
    /// <summary>
    /// Fills a radio buttons group typed by an enum (or a nullable enum) with all enum values,
    /// shown by their description names. Items or a text delegate set by the user are kept.
    /// </summary>
    internal class RadioButtonsGroupEnumController : Controller<RadioButtonsGroup>
    {
        private Type _modelType;

        protected override bool CanStart
        {
            get
            {
                _modelType = EnumItems.GetEnumModelType(Element.GetType(), typeof(RadioButtonsGroup<>));
                return _modelType != null;
            }
        }

        protected override void Start()
        {
            // The untyped members are set, because the typed Items setter cannot take a list of
            // value-type enums.
            if (Element.Items.Count == 0)
                Element.Items = EnumItems.GetValues(_modelType);

            if (Element.GetValueTextDelegate == null)
                Element.GetValueTextDelegate = x => EnumItems.GetName(_modelType, x);
        }
    }

    /// <summary>
    /// Reads enum values and names through EnumHelper for a model type known only at run time.
    /// </summary>
    internal static class EnumItems
    {
        /// <summary>
        /// Returns the MODEL argument of the generic element type when it is an enum or a nullable
        /// enum, otherwise null.
        /// </summary>
        public static Type GetEnumModelType(Type elementType, Type genericDefinition)
        {
            for (var type = elementType; type != null; type = type.BaseType)
            {
                if (!type.IsGenericType || type.GetGenericTypeDefinition() != genericDefinition)
                    continue;

                var modelType = type.GenericTypeArguments[0];
                var isEnum = (bool)GetHelper(modelType).GetProperty(nameof(EnumHelper<int>.IsEnum)).GetValue(null);
                return isEnum ? modelType : null;
            }

            return null;
        }

        public static object[] GetValues(Type modelType)
        {
            var values = (Array)GetHelper(modelType).GetProperty(nameof(EnumHelper<int>.Values)).GetValue(null);
            return values.Cast<object>().ToArray();
        }

        public static string GetName(Type modelType, object value)
        {
            if (value == null)
                return null;

            return (string)GetHelper(modelType).GetMethod(nameof(EnumHelper<int>.GetName)).Invoke(null, new[] { value });
        }

        private static Type GetHelper(Type modelType) => typeof(EnumHelper<>).MakeGenericType(modelType);
    }
}
