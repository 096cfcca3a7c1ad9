using System.Collections.ObjectModel;

namespace Cyriren.Presentation.Elements
{
	/// <summary>
	/// Раздел сгруппированного списка: заголовок, вложенные объекты, строка "нет элементов" для
	/// пустого раскрытого раздела и разделитель в конце.
	/// </summary>
	public abstract class Section : BaseNotifyPropertyChanged
	{
		/// <summary>
		/// Модель разделителя в конце раздела.
		/// </summary>
		public sealed class SectionFooterModel
		{
			internal SectionFooterModel(Section section)
			{
				Section = section;
			}

			public Section Section { get; }
		}

		/// <summary>
		/// Модель строки с текстом пустого раздела.
		/// </summary>
		public sealed class NoItemsTextModel
		{
			internal NoItemsTextModel(Section node)
			{
				Node = node;
			}

			public Section Node { get; }
		}

		object _model;
		string _title;
		bool _expanded;
		bool _alwaysExpanded;
		string _noItemsText;

		internal Section(object model)
		{
			_model = model;
			FooterModel = new SectionFooterModel(this);
			NoItemsModel = new NoItemsTextModel(this);
		}

		public object Model
		{
			get => _model;
			set => SetProperty(ref _model, value);
		}

		public string Title
		{
			get => _title;
			set => SetProperty(ref _title, value);
		}

		public bool Expanded
		{
			get => _expanded;
			set => SetProperty(ref _expanded, value);
		}

		/// <summary>
		/// Раздел всегда раскрыт и не сворачивается.
		/// </summary>
		public bool AlwaysExpanded
		{
			get => _alwaysExpanded;
			set => SetProperty(ref _alwaysExpanded, value);
		}

		public string NoItemsText
		{
			get => _noItemsText;
			set => SetProperty(ref _noItemsText, value);
		}

		/// <summary>
		/// Объекты раздела: модели и вложенные разделы.
		/// </summary>
		public ObservableCollection<object> Items { get; } = new ObservableCollection<object>();

		public SectionFooterModel FooterModel { get; }

		public NoItemsTextModel NoItemsModel { get; }
	}
}
