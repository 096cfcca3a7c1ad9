using System.Collections.Specialized;
using System.Linq;

namespace Cyriren.Presentation.Elements
{
	/// <summary>
	/// Токены одного типа под заголовком с текстом этого типа.
	/// </summary>
	internal sealed class TokensCollectionView : Control
	{
		public TokensCollectionView()
		{
			Caption.Parent = this;
			Items.Parent = this;
			Items.DataSource = new CollectionDataSource<Token>(Tokens);
			Tokens.CollectionChanged += OnTokensCollectionChanged;
		}

		internal sealed override bool IsContainer => true;

		public Label Caption { get; } = new Label();

		public ItemsView Items { get; } = new ItemsView();

		public BatchObservableCollection<Token> Tokens { get; } = new BatchObservableCollection<Token>();

		void OnTokensCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// All tokens of the view share one type, so the first one names the caption.
			var type = Tokens.FirstOrDefault()?.Type;
			if (type != null)
				Caption.Text = type.Text;
		}
	}
}
