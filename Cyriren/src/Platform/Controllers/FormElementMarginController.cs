namespace Cyriren.Platform.Controllers;

using Cyriren.Platform.Components;

[RunsAfterAll]
class FormElementMarginController : BindingController<View, Element> {
    /// <summary>
    /// Only elements inside a form page that already have a component get margins.
    /// </summary>
    protected override bool CanStart => Element.FindParent<FormPage>() != null && View.Component != null;
    
    protected override void Start() {
        BaseComponent? component = View.Component;

        // For an expander the margin goes on its content view's component, and nothing is
        // decorated while that component is missing.
        if (Element.Expander != null) {
            if (Element.Expander.BindedView is not View expanderContentView || expanderContentView.Component == null) return;    
            
            component = expanderContentView.Component;
        }
        
        component.Decorate(() => {
            // Directly under the page or a non-compact box, non-compact boxes get no margin,
            // expanded expanders whose content is a non-compact box get 8px, and everything else
            // gets 36px.
            if (Element.Parent is FormPage || IsNotCompactBoxOrNamedBox(Element.Parent)) {
                if (IsNotCompactBoxOrNamedBox(Element)) {
                    return null;    
                }
                
                if (Element is Expander { Expanded: true } expander &&
                    IsNotCompactBoxOrNamedBox(expander.Content)) {
                    
                    return _marginBottom8;
                }
                
                return _marginBottom36;
            }
            
            // A non-compact parent is already handled by the branch above, so this check never
            // returns here.
            if (IsNotCompactBoxOrNamedBox(Element.Parent)) {
                return _marginBottom36;
            }
            
            // Actions panels on the logon page space their children with 18px.
            if (Element.Parent is ActionsPanel { Parent: LogonPage }) {
                return _marginBottom18;                   
            } 
            
            return null;
        });
    }
    
    /// <summary>
    /// Null counts as not a non-compact box; only non-compact Box or NamedBox returns true.
    /// </summary>
    private bool IsNotCompactBoxOrNamedBox(Element? element) {
        if (element == null) return false;
        if (element is Box { Compact: false }) return true;
        if (element is NamedBox { Compact: false }) return true;
        return false;
    }
    
    // ReSharper disable once InconsistentNaming
    private static Style _marginBottom36 = new Style("margin-bottom", "36px");
    // ReSharper disable once InconsistentNaming
    private static Style _marginBottom18 = new Style("margin-bottom", "18px");
    // ReSharper disable once InconsistentNaming
    private static Style _marginBottom8 = new Style("margin-bottom", "8px");
}
