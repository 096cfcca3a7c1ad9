using System.ComponentModel;
using Microsoft.Extensions.DependencyInjection;

namespace Cyriren.Presentation
{
  /// <summary>
  /// The attribute only hides this class from editor completion lists. It has no effect at run
  /// time.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static class ServiceCollectionExtensions
  {
    /// <summary>
    /// Registers every controller and component builder type in this assembly through
    /// AddController. A type left out of this list is never registered by this method, so each new
    /// controller or builder needs its own line here.
    /// </summary>
    internal static void AddAssemblyControllers(this IServiceCollection services)
    {
      // Types are named by their full namespace path because some short names exist in more than
      // one namespace. Removing the prefix can silently bind to a different type.
      services.AddController(typeof(Elements.Controllers.ApplicationLogoController));
      services.AddController(typeof(Elements.Controllers.ApplicationStartupController));
      // The order of these calls is not used by anything shown here. Grouping by namespace is only
      // for readability.
      services.AddController(typeof(Controllers.ApplicationBarItemsController));
      services.AddController(typeof(Controllers.ApplicationBarVisibilityController));
      services.AddController(typeof(Elements.Controllers.ApplicationBarWarningMessageController));
      services.AddController(typeof(Controllers.BackApplicationBarButtonController));
      services.AddController(typeof(Controllers.BarButtonController));
      services.AddController(typeof(Controllers.BarComboButtonController));
      services.AddController(typeof(Controllers.CalendarNavigationControlController));
      services.AddController(typeof(Elements.Controllers.CheckboxGroupController));
      services.AddController(typeof(Elements.Controllers.CheckboxGroupEnumController));
      services.AddController(typeof(Controllers.CollectionEditorController));
      services.AddController(typeof(Controllers.CollectionEditorItemButtonsController));
      services.AddController(typeof(Controllers.CollectionEditorItemsController));
      services.AddController(typeof(Controllers.CollectionViewerItemSelectionController));
      services.AddController(typeof(Controllers.ObjectEditorController));
      services.AddController(typeof(Elements.Containers.Controllers.ExpanderCaptionController));
      services.AddController(typeof(Elements.Containers.Controllers.ExpanderHostElementController));
      services.AddController(typeof(Elements.Containers.Controllers.NamedBoxController));
      services.AddController(typeof(Controllers.AccessController));
      services.AddController(typeof(Controllers.ShowActionFormButtonController));
      services.AddController(typeof(Controllers.ActionButtonController));
      services.AddController(typeof(Controllers.ActionsPanelController));
      services.AddController(typeof(Elements.Controllers.ButtonController));
      services.AddController(typeof(Controllers.ComboButtonController));
      services.AddController(typeof(Elements.Controllers.ComboButtonSelectionController));
      services.AddController(typeof(Controllers.ComplexInputController));
      services.AddController(typeof(Controllers.ComplexInputValidationController));
      services.AddController(typeof(Controllers.ContentPageHeaderController));
      services.AddController(typeof(Elements.Controllers.ElementOutOfVisibilityTreeController));
      services.AddController(typeof(Elements.Controllers.EnabledController));
      services.AddController(typeof(Elements.Controllers.EntryController));
      services.AddController(typeof(Controllers.GroupItemController));
      services.AddController(typeof(Elements.Controllers.HoverButtonController));
      services.AddController(typeof(Elements.Controllers.InputController));
      services.AddController(typeof(Controllers.ItemActionButtonsController));
      services.AddController(typeof(Elements.Controllers.ItemController));
      services.AddController(typeof(Controllers.ItemsPageActionPanelController));
      services.AddController(typeof(Elements.Controllers.ItemsViewController));
      services.AddController(typeof(Controllers.ItemsViewEmptyController));
      services.AddController(typeof(Controllers.ItemsViewErrorController));
      services.AddController(typeof(Elements.Controllers.LabelController));
      services.AddController(typeof(Controllers.MultiValueInputController));
      services.AddController(typeof(Controllers.MultiValueInputValidationController));
      services.AddController(typeof(Controllers.MultiValueInputValueController));
      services.AddController(typeof(Controllers.PageHeaderPanelController));
      services.AddController(typeof(Controllers.RootPageController));
      services.AddController(typeof(Controllers.CyrirenCloseButtonController));
      services.AddController(typeof(Controllers.SandwichNavigationPageHeaderController));
      services.AddController(typeof(Controllers.TabController));
      services.AddController(typeof(Controllers.TabSelectorPageController));
      services.AddController(typeof(Controllers.TabSelectorPageHeaderController));
      services.AddController(typeof(Controllers.TabSelectorViewController));
      services.AddController(typeof(Controllers.TabsPanelController));
      services.AddController(typeof(Elements.Controllers.TextFieldController));
      services.AddController(typeof(Controllers.TokenAutocompleteController));
      services.AddController(typeof(Controllers.TokenAutocompleteSearchController));
      services.AddController(typeof(Controllers.TokenController));
      services.AddController(typeof(Controllers.TokenSelectorController));
      services.AddController(typeof(Controllers.FlexFilterPanelController));
      services.AddController(typeof(Elements.Controllers.EditFormPageController));
      services.AddController(typeof(Controllers.FormPageDefaultLayoutController));
      services.AddController(typeof(Elements.Controllers.FormPageEntryController));
      services.AddController(typeof(Controllers.FormPageLoadingIndicatorController));
      services.AddController(typeof(Controllers.FormPageValidationAttributesController));
      services.AddController(typeof(Controllers.ValidatableFormController));
      services.AddController(typeof(Controllers.ItemFieldController));
      services.AddController(typeof(Controllers.ItemSelectorInputController));
      services.AddController(typeof(Controllers.MultiValueAutocompleteController));
      services.AddController(typeof(Controllers.MultiValueAutocompleteItemButtonsController));
      services.AddController(typeof(Controllers.ObjectEditorWithAutocompleteController));
      services.AddController(typeof(Controllers.ObjectEditorWithAutocompleteEditPageController));
      services.AddController(typeof(Controllers.ObjectEditorWithAutocompleteHyperlinkController));
      services.AddController(typeof(Elements.Controllers.ListPageAutoSelectController));
      services.AddController(typeof(Elements.Controllers.ListPageController));
      services.AddController(typeof(Controllers.ListPageFilteringController));
      services.AddController(typeof(Controllers.ListPageLoadingIndicatorController));
      services.AddController(typeof(Elements.Controllers.ItemsCollectionViewPagingController));
      services.AddController(typeof(Elements.Controllers.ListPageSelectionController));
      services.AddController(typeof(Controllers.SearchButtonController));
      services.AddController(typeof(Controllers.SearchPanelController));
      services.AddController(typeof(Elements.Controllers.SourceController));
      services.AddController(typeof(Elements.Controllers.ModelElementController));
      services.AddController(typeof(Elements.Controllers.NavigationButtonController));
      services.AddController(typeof(Elements.Controllers.NavigationPanelController));
      services.AddController(typeof(Elements.RadioButtonsGroupController));
      services.AddController(typeof(Elements.Controllers.RadioButtonsGroupEnumController));
      services.AddController(typeof(Elements.Controllers.TagsSelectorController));
      services.AddController(typeof(Elements.Controllers.TagsSwitcherController));
      // Component builders are registered with the same AddController call as controllers, so both
      // kinds go through one registration path.
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.ActionFormPageComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.ActionsPanelComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.ApplicationBarButtonComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.ApplicationBarComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.ApplicationBarSeparatorComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.ApplicationComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.AttachmentsEditorComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.AttachmentsViewerComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.AvatarComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.BackApplicationBarButtonComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.BadgeComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.BadgesCollectionComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.BoxComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.ButtonComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.CalendarNavigatorComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.CalendarPeriodsEditorComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.CheckboxComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.CheckboxGroupComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.CollectionEditorComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.CollectionViewerComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.ComboButtonComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.DateInputComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.DatePeriodInputComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.DocumentViewComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.EmptyViewComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.ErrorViewComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.ExpanderComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.FlexFilterPanelComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.FormPageComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.HoverButtonComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.HtmlViewerComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.HyperlinkComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.ImageComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.InputComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.ItemComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.ItemFiledComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.ItemSelectorInputComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.ItemsViewComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.LabelComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.ListPageComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.LogonPageComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.MarkdownViewerComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.MaskedNumberInputComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.MultiValueAutocompleteComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.NamedBoxComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.NavigationButtonComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.NavigationPanelComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.NoteStickerComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.ObjectEditorComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.PageHeaderPanelComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.PhoneInputComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.QRCodeComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.RadioButtonsGroupComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.RatingComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.RichTextEditorComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.RichTextFieldComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.RootPageComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.SearchTokenAutocompleteComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.SearchTokenComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.SearchTokenSelectorComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.SeparatorComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.StatusIconComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.SwitcherComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.TabComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.TabSelectorPageComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.TabSelectorViewComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.TabsPanelComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.TagComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.TagsSelectorComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.TagsSwitcherComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.TextFieldComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.TokensCollectionViewComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.ComponentBuilders.ValueAutocompleteComponentBuilder));
      services.AddController(typeof(global::Cyriren.Platform.Controllers.AttachmentEditorEventsController));
      services.AddController(typeof(global::Cyriren.Platform.Controllers.AttachmentViewerFileClickController));
      services.AddController(typeof(global::Cyriren.Platform.Controllers.CalendarNavigatorInteractionController));
      services.AddController(typeof(global::Cyriren.Platform.Controllers.CalendarPeriodsEditorInteractionController));
      services.AddController(typeof(global::Cyriren.Platform.Controllers.CheckboxInteractionController));
      services.AddController(typeof(global::Cyriren.Platform.Controllers.ComboButtonPopoverController));
      services.AddController(typeof(global::Cyriren.Platform.Controllers.ElementChildrenChangeTrackController));
      services.AddController(typeof(global::Cyriren.Platform.Controllers.ElementPropertyChangeTrackController));
      services.AddController(typeof(global::Cyriren.Platform.Controllers.FormatInputInteractionController));
      services.AddController(typeof(global::Cyriren.Platform.Controllers.FormElementMarginController));
      services.AddController(typeof(global::Cyriren.Platform.Controllers.InputViewInteractionController));
      services.AddController(typeof(global::Cyriren.Platform.Controllers.InteractiveHitController));
      services.AddController(typeof(global::Cyriren.Platform.Controllers.ElementGridStyleController));
      services.AddController(typeof(global::Cyriren.Platform.Controllers.ItemSelectorInputInteractionController));
      services.AddController(typeof(global::Cyriren.Platform.Controllers.ItemSelectorInputKeyboardController));
      services.AddController(typeof(global::Cyriren.Platform.Controllers.ItemsViewHeightController));
      services.AddController(typeof(global::Cyriren.Platform.Controllers.ListPageScrollViewInteractionController));
      services.AddController(typeof(global::Cyriren.Platform.Controllers.MainLayoutApplicationBarController));
      // This is a different type from Controllers.ObjectEditorWithAutocompleteHyperlinkController,
      // which is registered above. The two share a short name, and both are registered.
      services.AddController(typeof(global::Cyriren.Platform.Controllers.ObjectEditorWithAutocompleteHyperlinkController));
      services.AddController(typeof(global::Cyriren.Platform.Controllers.RadioButtonsGroupViewInteractionController));
      services.AddController(typeof(global::Cyriren.Platform.Controllers.RatingInteractionController));
      services.AddController(typeof(global::Cyriren.Platform.Controllers.RichTextEditorController));
      services.AddController(typeof(global::Cyriren.Platform.Controllers.SearchTokenSelectorPopoverController));
      services.AddController(typeof(global::Cyriren.Platform.Controllers.TabViewInteractionController));
      services.AddController(typeof(global::Cyriren.Platform.Controllers.TokenActionHitController));
    }
  }
}
