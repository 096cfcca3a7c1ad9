/*
 * Property attributes that supply validation rules; RequiredAttribute fails an entry whose value
 * is null, an empty string or an empty array.
 */
using System;

namespace Cyriren.Presentation.Elements
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RequiredAttribute : ValidationAttribute
    {
        public string ErrorMessage { get; }

        public RequiredAttribute(string errorMessage = null) => ErrorMessage = errorMessage;

        /// <summary>
        /// A new rule is built on each read.
        /// </summary>
        public override ValidationRule ValidationRule => new((entry) =>
        {
            var value = entry.GetValue();

            // Whitespace-only strings and empty collections other than arrays pass.
            if (value is null || value is string && string.IsNullOrEmpty((string)value) || (value is Array && ((Array)value).Length == 0))
                return ValidationResult.Error(ErrorMessage);

            return ValidationResult.Valid;
        });
    }

    public abstract class ValidationAttribute : Attribute
    {
        public abstract ValidationRule ValidationRule { get; }
    }
}
