/*
 * Wraps a tree view in a control with a caption row made of a label and an expand button. Clicking
 * the row flips the button. The button's Expanded change then hides or shows the tree's items view
 * under the "expander" key. The caption row is hidden under "emptyCaption" whenever the caption is
 * null or empty, and this is checked again on each change. The generic subclass creates a typed
 * TreeView and forwards its data source, item builders and page delegate to it.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements;

public abstract class TreeViewer : Control, Internal.ICaption
{
    internal ItemContainer CaptionContainer { get; } = new ItemContainer();

    internal TreeViewer(string caption, TreeView treeView)
    {
        CaptionLabel = new Label(caption) { Style = TextStyle.Caption };
        // The viewer starts expanded, so the tree items are visible at first.
        Expander = new ExpandButton { Expanded = true };

        TreeView = treeView;
        TreeView.Parent = this;

        CaptionContainer.Item = new CaptionItem(this);
        CaptionContainer.Parent = this;

        // The parameterless TreeViewer<MODEL> passes a null caption, so its caption row starts
        // hidden.
        CaptionContainer.HideIfTrueOrShow(CaptionLabel.Text.IsNullOrEmpty(), "emptyCaption");
    }

    internal TreeView TreeView { get; }
    private Label CaptionLabel { get; }
    private ExpandButton Expander { get; }

    public string Caption
    {
        get => CaptionLabel.Text;
        set
        {
            // An unchanged caption raises no notification and causes no re-check of visibility.
            if (CaptionLabel.Text == value)
                return;

            CaptionLabel.Text = value;
            FirePropertyChanged();

            CaptionContainer.HideIfTrueOrShow(CaptionLabel.Text.IsNullOrEmpty(), "emptyCaption");
        }
    }

    public bool Expanded
    {
        get => Expander.Expanded;

        set
        {
            if (Expander.Expanded == value)
                return;

            // Setting the button's state reaches CaptionItem's handler, which updates whether the
            // items view is visible.
            Expander.Expanded = value;
            FirePropertyChanged();
        }
    }

    internal sealed override bool IsContainer => true;


    private class CaptionItem : Item<TreeViewer>
    {
        public CaptionItem(TreeViewer model) : base(model)
        {
            Layout = new HorizontalStack(model.CaptionLabel, model.Expander);
            Hit += OnHit;
            model.Expander.PropertyChanged += OnExpanderStateChanged;
            // The button is shown but disabled, so toggling happens through the row's Hit handler
            // or the Expanded property.
            model.Expander.ShowButDisable();
        }

        private void OnHit(object sender, EventArgs e)
        {
            Model.Expander.Expanded = !Model.Expander.Expanded;
        }

        private void OnExpanderStateChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Expanded changes matter here; other property changes on the button are ignored.
            if (e.PropertyName != nameof(ExpandButton.Expanded))
                return;

            Model.TreeView.ItemsView.HideIfTrueOrShow(!Model.Expander.Expanded, "expander");
        }
    }
}

public class TreeViewer<MODEL> : TreeViewer
{
    public TreeViewer() : this(null)
    {
    }

    public TreeViewer(string caption) : base(caption, new TreeView<MODEL>())
    {
    }

    /// <summary>
    /// This cast always succeeds, because the constructor passes a TreeView&lt;MODEL&gt; to the
    /// base.
    /// </summary>
    internal TreeView<MODEL> TreeView => (TreeView<MODEL>)base.TreeView;
    public TreeViewDataSource<MODEL> DataSource => TreeView.DataSource;
    public TreeViewPageFiltering<MODEL> Filtering { get; }

    public void RegisterBuildItemDelegate(Func<MODEL, Item<MODEL>> buildItemDelegate) => TreeView.RegisterBuildItemDelegate(buildItemDelegate);

    /// <summary>
    /// Item builders can be registered for types other than MODEL.
    /// </summary>
    public void RegisterBuildItemDelegate<T>(Func<T, Item<T>> buildItemDelegate) => TreeView.RegisterBuildItemDelegate(buildItemDelegate);

    public Func<MODEL, ContentPage> CreateItemPageDelegate
    {
        get => TreeView.CreateItemPageDelegate;
        set => TreeView.CreateItemPageDelegate = value;
    }
}
