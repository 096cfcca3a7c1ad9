/*
 * An element holding an expanded flag that raises a property change only when the flag actually
 * changes.
 */
using System.Text.Json.Serialization;

namespace Cyriren.Presentation.Elements;

internal class ExpandButton: Element {
    
    private bool _expanded;

    public bool Expanded { 
        get {
            return _expanded;
        }
        set {
            if (_expanded == value) {
                return;
            }
            _expanded = value;
            FirePropertyChanged(nameof(Expanded));
        }
    }

    public ExpandButton() {
    }
}
