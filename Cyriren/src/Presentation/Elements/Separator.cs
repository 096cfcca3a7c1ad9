namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Divider. This item has no content.
    /// </summary>
    public class Separator : Element
    {
        /// <summary>
        /// Raises a change only on an actual change, to avoid redundant rendering updates.
        /// </summary>
        SeparatorType _type;
        /// <summary>
        /// Type of separator.
        /// </summary>
        public SeparatorType Type
        {
            get => _type;

            set
            {
                if (_type == value)
                    return;

                _type = value;
                FirePropertyChanged(nameof(Type));
            }
        }
    }
}
