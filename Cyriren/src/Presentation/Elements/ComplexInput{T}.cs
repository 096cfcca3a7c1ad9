namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Комплексное поле ввода.
    /// </summary>
    /// <typeparam name="T">Тип хранимого и представляемого значения</typeparam>
    /// <remarks>
    /// Complex input.
    /// </remarks>
    public abstract class ComplexInput<T> : ComplexInput
    {
        private T _value;

        /// <summary>
        /// Создаёт экземпляр класса <see cref="ComplexInput{T}"/>.
        /// </summary>
        /// <param name="caption">Caption of the complex input.</param>
        public ComplexInput(string caption) : base(caption)
        {
            // The rule list is given this input as its owner so rules can read its value.
            ValidationRules = new(this);
        }

        /// <summary>
        /// Content validation rules.
        /// </summary>
        /// <remarks>
        /// Правила проверки содержимого.
        /// </remarks>
        public ValidationRulesList<ComplexInput<T>> ValidationRules { get; }

        /// <inheritdoc/>
        internal override ValidationRulesList GetValidationRules() => ValidationRules;

        /// <summary>
        /// Layout of the input.
        /// </summary>
        /// <remarks>
        /// Компоновка нутри поля ввода.
        /// </remarks>
        protected new Layout Layout { get => base.Layout; set => base.Layout = value; }

        /// <summary>
        /// Value of the entry.
        /// </summary>
        /// <remarks>Значение поля ввода.</remarks>
        public T Value
        {
            get => _value;

            set
            {
                // Equality is checked with ValueEquator so an equal value causes neither a
                // notification nor a rebuild of the elements.
                if (ValueEquator<T>.IsEquals(_value, value))
                    return;

                _value = value;
                // Listeners are notified before SetupElements runs, so they see the new value
                // while the inner elements still show the old one.
                FirePropertyChanged(nameof(Value));
                SetupElements();
            }
        }

        internal override object GetValue() => Value;

        /// <summary>
        /// The cast throws if the object is not a T; a null passed for a non-nullable T also
        /// throws.
        /// </summary>
        internal override void SetValue(object value) => Value = (T)value;

        /// <summary>
        /// Both arguments are cast to T, with the same cast rules as SetValue.
        /// </summary>
        internal override bool IsValueEquals(object oldValue, object newValue) => ValueEquator<T>.IsEquals((T)oldValue, (T)newValue);
    }
}
