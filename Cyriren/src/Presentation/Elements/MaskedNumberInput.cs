namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Поле ввода числа по маске, например номера документа. The mask uses # for a digit; the
    /// formatted text comes back from the client once the mask is filled.
    /// </summary>
    public class MaskedNumberInput
        : FormatInput
    {
        public MaskedNumberInput(string mask, string caption = null)
            : base(caption)
        {
            EditMask = mask;
            ValidationRules = new ValidationRulesList<MaskedNumberInput>(this);
        }

        public ValidationRulesList<MaskedNumberInput> ValidationRules { get; }

        internal override ValidationRulesList GetValidationRules()
        {
            return ValidationRules;
        }

        /// <summary>
        /// Маска ввода.
        /// </summary>
        public string Mask
        {
            get
            {
                return EditMask;
            }
            set
            {
                EditMask = value;
            }
        }

        /// <summary>
        /// Неизменяемый текст перед маской.
        /// </summary>
        public new string Prefix
        {
            get
            {
                return base.Prefix;
            }
            set
            {
                base.Prefix = value;
            }
        }
    }
}
