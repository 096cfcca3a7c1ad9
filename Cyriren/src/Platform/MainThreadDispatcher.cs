using System.Collections.Concurrent;
using System.Globalization;
using Cyriren.Presentation;

namespace Cyriren.Platform;

/// <summary>
/// Главный поток: один поток со своим контекстом синхронизации, так что продолжения после await
/// возвращаются в него.
/// </summary>
internal sealed class MainThreadDispatcher : SynchronizationContext, IMainThreadDispatcher
{
	private readonly BlockingCollection<Action> _queue = new();
	private readonly Thread _thread;

	public MainThreadDispatcher()
	{
		_thread = new Thread(Run) { IsBackground = true, Name = "Cyriren main thread" };
		_thread.Start();
	}

	public bool IsMainThread => Thread.CurrentThread == _thread;

	public void BeginInvoke(Action action) => _queue.Add(action);

	public override void Post(SendOrPostCallback callback, object? state) => _queue.Add(() => callback(state));

	public override void Send(SendOrPostCallback callback, object? state) => Invoke(() => callback(state)).Wait();

	/// <summary>
	/// Runs the function on the main thread and gives its result.
	/// </summary>
	public Task<T> Invoke<T>(Func<T> function)
	{
		var result = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
		BeginInvoke(() =>
		{
			try
			{
				result.SetResult(function());
			}
			catch (Exception e)
			{
				result.SetException(e);
			}
		});
		return result.Task;
	}

	public Task Invoke(Action action) => Invoke(() => { action(); return true; });

	private void Run()
	{
		SetSynchronizationContext(this);
		// Тексты платформы и разбор дат русские: код приложения работает в русской культуре.
		CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo("ru-RU");

		foreach (var action in _queue.GetConsumingEnumerable())
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				// The loop outlives a failing action; the application decides what the error means.
				Application.Current?.HandleUnhandledException(e);
			}
		}
	}
}
