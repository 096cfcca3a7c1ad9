using System.ComponentModel;

namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Shared INotifyPropertyChanged base. The handler is read once per raise, so unsubscribing
    /// concurrently cannot cause a null call.
    /// </summary>
    public abstract class BaseNotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected internal void FirePropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        protected void FirePropertyChanged(PropertyChangedEventArgs args)
        {
            PropertyChanged?.Invoke(this, args);
        }
    }
}
