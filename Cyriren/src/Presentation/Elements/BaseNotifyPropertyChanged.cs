/*
 * Shared INotifyPropertyChanged base: one overload raises the event by name, defaulting to the
 * caller's member name, another reuses a prepared args object, and SetProperty assigns a backing
 * field.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Cyriren.Presentation.Elements
{
    public abstract class BaseNotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected internal void FirePropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Raises the change only when the value differs.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            // Uses EqualityComparer<T>.Default; the bool result lets setters skip follow-up work,
            // as CollectionViewer.NoItemsText does.
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;

            field = value;
            FirePropertyChanged(name);
            return true;
        }

        protected void FirePropertyChanged(PropertyChangedEventArgs args)
        {
            PropertyChanged?.Invoke(this, args);
        }
    }
}
