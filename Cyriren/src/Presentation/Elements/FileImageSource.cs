/*
 * Image source that points to a file path. A change of Path signals a source change, then raises
 * PropertyChanged, and strings convert to and from it implicitly.
 */
using System.Threading.Tasks;

namespace Cyriren.Presentation.Elements
{
    public sealed class FileImageSource : ImageSource
    {
        private string _path;

        public string Path
        {
            get { return _path; }
            set
            {
                if (_path == value)
                    return;
                _path = value;
                OnSourceChanged();
                FirePropertyChanged(nameof(Path));
            }
        }

        public static implicit operator FileImageSource(string file)
        {
            return (FileImageSource)FromFile(file);
        }

        public static implicit operator string(FileImageSource file)
        {
            // A null source converts to a null string instead of throwing.
            return file?.Path;
        }

        public override Task<bool> Cancel()
        {
            return Task.FromResult(false);
        }
    }
}
