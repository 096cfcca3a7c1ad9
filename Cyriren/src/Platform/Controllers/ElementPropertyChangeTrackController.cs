namespace Cyriren.Platform.Controllers;

/// <summary>
/// Runs after all other controllers so the first change messages reflect their setup.
/// </summary>
[RunsAfterAll]
class ElementPropertyChangeTrackController : BindingController<View, Element> {
    private ViewChangedMessage _message;
    
    protected override void Start() {
        // One message is built for this view and reused for every change publish.
        _message = new ViewChangedMessage {
            ViewId = (int) View.Id
        };
        
        Element.PropertyChanged += OnElementPropertyChanged;
        
        // On start both this view and its parent are told to refresh.
        PublishParentChanged();
        PublishChanged();
    }

    protected override void Finish() {
        Element.PropertyChanged -= OnElementPropertyChanged;

        // The parent is notified on teardown only while the view is still under a root, i.e. the
        // parent chain ends at id 0.
        if (IsViewAttachedToRoot()) {
            PublishParentChanged();
        }

        base.Finish();
    }

    private bool IsViewAttachedToRoot() {
        View? parent = View.Parent;
            
        // Walks up past non-zero ids; the result is non-null only if a view with id 0 is reached.
        while (parent != null && (int)parent.Id != 0) {
            parent = parent.Parent;
        }

        return parent != null;
    }

    private void OnElementPropertyChanged(object? sender, PropertyChangedEventArgs e) {
        PublishChanged();

        // These properties change how the parent lays out or shows this child, so the parent is
        // republished as well.
        if (e.PropertyName is nameof(Element.Visibility)
                           or nameof(Element.OutOfVisibilityTree)
                           or nameof(Presentation.Elements.Internal.IHint.Hint)
                           or nameof(Expander.Expanded)) {
            PublishParentChanged();            
        }
    }

    private void PublishChanged() {
        Publish(_message);
    }

    private void PublishParentChanged() {
        View? parent = FindParentViewHavingViewState();
            
        if (parent != null) {
            Publish(new ViewChangedMessage {
                ViewId = (int) parent.Id
            });
        }
    }

    private View? FindParentViewHavingViewState() {
        View? parent = View.Parent;
            
        // Skips ancestors with no view state of their own, because only those with view state can
        // be refreshed.
        while (parent is { HavingViewState: false }) {
            parent = parent.Parent;
        }

        return parent;
    }    
}
