using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Elements
{
	/// <summary>
	/// Источник токенов для поиска-автозаполнения: новый поиск отменяет предыдущий, найденные
	/// токены заменяют содержимое Tokens.
	/// </summary>
	internal sealed class TokenAutocompleteDataSource : BaseNotifyPropertyChanged
	{
		CancellationTokenSource _cancellation;
		bool _isLoading;

		public BatchObservableCollection<Token> Tokens { get; } = new BatchObservableCollection<Token>();

		public bool IsLoading
		{
			get => _isLoading;
			private set => SetProperty(ref _isLoading, value);
		}

		/// <summary>
		/// Поиск токенов по образцу.
		/// </summary>
		public Func<string, CancellationToken, Task<List<Token>>> SearchDelegate { get; set; }

		/// <summary>
		/// Пауза перед началом поиска.
		/// </summary>
		public TimeSpan SearchDelay { get; set; }

		public async void ScheduleSearch(string pattern)
		{
			_cancellation?.Cancel();
			var cancellation = new CancellationTokenSource();
			_cancellation = cancellation;
			IsLoading = true;

			try
			{
				if (SearchDelay > TimeSpan.Zero)
					await Task.Delay(SearchDelay, cancellation.Token);

				var search = SearchDelegate;
				var tokens = search == null ? new List<Token>() : await search(pattern ?? string.Empty, cancellation.Token) ?? new List<Token>();

				// A newer search has started meanwhile; its result wins.
				if (cancellation.IsCancellationRequested)
					return;

				Tokens.BeginUpdate();
				try
				{
					Tokens.Clear();
					foreach (var token in tokens)
						Tokens.Add(token);
				}
				finally
				{
					Tokens.EndUpdate();
				}
			}
			catch (OperationCanceledException)
			{
			}
			finally
			{
				if (_cancellation == cancellation)
				{
					_cancellation = null;
					IsLoading = false;
				}
			}
		}
	}
}
