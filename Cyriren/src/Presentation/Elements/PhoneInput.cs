/*
 * Phone input with a fixed country format: the nested RuCountryFormat supplies the prefix, the
 * edit mask and both conversions, and the overrides forward to it. AlignValue reduces longer text
 * to bare digits, and GetFormattedText turns ten digits back into display form.
 */
namespace Cyriren.Presentation.Elements
{
    public class PhoneInput
        : FormatInput
    {
        public PhoneInput(string caption = null)
            : base(caption)
        {
            InvalidFormatMessage = "Телефон не соответствует формату";
            ValidationRules = new ValidationRulesList<PhoneInput>(this);
        }

        public ValidationRulesList<PhoneInput> ValidationRules { get; }

        internal override ValidationRulesList GetValidationRules()
        {
            return ValidationRules;
        }

        private readonly ICountryFormat _countryFormat = new RuCountryFormat();

        private interface ICountryFormat
        {
            string Prefix { get; }

            string EditMask { get; }

            string AlignValue(string value);

            string GetFormattedValue(string value);
        }

        private class RuCountryFormat : ICountryFormat
        {
            public string AlignValue(string value)
            {
                if (value == null)
                    return null;

                // Text of up to ten characters is returned unchanged; only longer text is stripped
                // of brackets, dashes and spaces and loses a leading +7 or 8. Example: "+7 (912)
                // 345-67-89" becomes "9123456789", and so does "89123456789".
                if (value.Length <= 10)
                    return value;

                value = value.Replace("(", "")
                             .Replace(")", "")
                             .Replace("-", "")
                             .Replace(" ", "");

                if (value.StartsWith("+7"))
                {
                    return value.Substring(2, value.Length - 2);
                }
                else if (value.StartsWith("8"))
                {
                    return value.Substring(1, value.Length - 1);
                }
                else
                {
                    return value;
                }
            }

            public string GetFormattedValue(string value)
            {
                // Needs exactly ten characters that parse as a long, or returns null. Example:
                // "9123456789" gives "+7 (912) 345-67-89".
                if (value == null || value.Length != 10)
                    return null;

                if (!long.TryParse(value, out _))
                    return null;

                return $"+7 ({value.Substring(0, 3)}) {value.Substring(3, 3)}-{value.Substring(6, 2)}-{value.Substring(8, 2)}";
            }

            /// <summary>
            /// The prefix and the mask together follow the layout of GetFormattedValue's output,
            /// with the opening bracket held in the prefix.
            /// </summary>
            public string Prefix
            {
                get
                {
                    return "+7 (";
                }
            }

            public string EditMask
            {
                get
                {
                    return $"###) ###-##-##";
                }
            }
        }

        internal override string AlignValue(string value)
        {
            return _countryFormat.AlignValue(value);
        }

        internal override string GetFormattedText(string value)
        {
            return _countryFormat.GetFormattedValue(value);
        }

        internal override string Prefix
        {
            get
            {
                return _countryFormat.Prefix;
            }
        }

        internal override string EditMask
        {
            get
            {
                return _countryFormat.EditMask;
            }
        }
    }
}
