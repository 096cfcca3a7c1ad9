/*
 * Observable holder for a single value: Value raises PropertyChanged named "Value" only when the
 * new value differs by object.Equals, so setting an equal value, or null over null, is silent.
 */
using System;
using System.ComponentModel;

namespace Cyriren.Presentation.Elements
{
    public class Property<T>
        : INotifyPropertyChanged
    {
        private T _value;

        public Property()
        {
        }

        /// <summary>
        /// Goes through the setter, but no listener can be attached yet, so nobody sees the event.
        /// </summary>
        public Property(T value)
        {
            Value = value;
        }

        public T Value
        {
            get => _value;

            set
            {
                if (object.Equals(_value, value))
                    return;

                _value = value;
                FirePropertyChanged(nameof(Value));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void FirePropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        protected void FirePropertyChanged(PropertyChangedEventArgs args)
        {
            PropertyChanged?.Invoke(this, args);
        }

        public override string ToString()
        {
            return string.Format("[Property: Value={0}]", Value);
        }
    }
}
