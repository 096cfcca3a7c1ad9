using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;
using Microsoft.Extensions.DependencyInjection;
using Cyriren.Platform.ViewStates;
using Cyriren.Platform.ViewStates.Commands;
using Cyriren.Presentation;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Platform.Modules;
using Cyriren.Presentation.Platform.Modules.ChunkUploads;
using Cyriren.Presentation.Rendering;
using Cyriren.Presentation.Services;
using Cyriren.Security;
using Cyriren.Services;

namespace Cyriren.Platform;

/// <summary>
/// Платформа сервера: приложение работает на главном потоке процесса, клиент получает состояния
/// представлений в JSON по идентификаторам и присылает события. Всё, что приложение отправляет
/// клиенту, копится до следующего запроса.
/// </summary>
public sealed class WebPlatform : PresentationPlatform
{
	internal static readonly JsonSerializerOptions JsonOptions = new()
	{
		PropertyNamingPolicy = new LowerCaseFirstCharacterNamingPolicy(),
		Encoder = JavaScriptEncoder.Create(UnicodeRanges.All),
		Converters = { new JsonViewIdConverter() },
	};

	private readonly MainThreadDispatcher _dispatcher = new();
	private readonly List<string> _outbox = [];
	private readonly TaskCompletionSource _initialized = new(TaskCreationOptions.RunContinuationsAsynchronously);
	private Application _application;
	private string[] _domains = [];

	internal override Module[] Modules => [new WebPlatformModule(this)];

	/// <summary>
	/// Starts the application; the task ends when it can take requests.
	/// </summary>
	public Task StartAsync(Application application)
	{
		_application = application;
		_domains = Checker.GetDomains(application.GetType().Assembly);
		StartApplication(application);
		return _initialized.Task;
	}

	/// <summary>
	/// Only the hosts of the application's licence, and the local ones, are served.
	/// </summary>
	public bool IsAllowedHost(string host) => _domains.Contains(host, StringComparer.OrdinalIgnoreCase);

	internal override async Task<object> StartApplicationView()
	{
		// The managers are made on the main thread: the state manager works on no other.
		await _dispatcher.Invoke(() =>
		{
			Service<IModuleManager>.GetInstance().Initialize((command, contextId) => Send("module", command, contextId));
			Service<ICommandManager>.GetInstance().Initialize(command => Send("command", command, null));
			Service<IStateManager>.GetInstance().Initialize(delta => Send("state", delta, null));
		});
		_initialized.SetResult();
		return _application;
	}

	/// <summary>
	/// The whole state, keyed by view id.
	/// </summary>
	public Task<string> GetFullStateAsync()
	{
		return _dispatcher.Invoke(() => JsonSerializer.Serialize(Service<IStateManager>.GetInstance().GetFullState(), JsonOptions));
	}

	/// <summary>
	/// Handles a view-state event and answers with what the application sent back.
	/// </summary>
	public async Task<string> HandleEventAsync(string json)
	{
		var @event = JsonSerializer.Deserialize<ViewStateEvent>(json, JsonOptions);
		await _dispatcher.Invoke(() => Service<IStateManager>.GetInstance().HandleEvent(@event));
		return await TakeUpdatesAsync();
	}

	public async Task<string> HandleModuleEventAsync(string json)
	{
		var @event = JsonSerializer.Deserialize<ModuleEvent>(json, JsonOptions);
		await _dispatcher.Invoke(() => Service<IModuleManager>.GetInstance().HandleModuleEvent(@event));
		// The awaiting code goes on in queued work: a turn runs it, the take then waits for its changes.
		await _dispatcher.Invoke(() => { });
		return await TakeUpdatesAsync();
	}

	/// <summary>
	/// Publishes a link received from outside, as the segments of its path, on the main thread and
	/// answers with what the application sent back.
	/// </summary>
	public async Task<string> HandleDeepLinkAsync(string path)
	{
		var arguments = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
		await _dispatcher.Invoke(() => MessageBus.Publish(new DeepLinkReceivedMessage { Arguments = arguments }));
		// The handler runs queued: a turn runs it, the take then waits for the changes it sends.
		await _dispatcher.Invoke(() => { });
		return await TakeUpdatesAsync();
	}

	/// <summary>
	/// A file sent to an online storage's upload route ({route}/upload), put in the application's
	/// file store; answers its id, or null for a file past the store's limit.
	/// </summary>
	public async Task<Guid?> UploadFileAsync(string fileName, Stream content)
	{
		var storage = Service<IFileStorageService>.GetInstance();
		using var bytes = new MemoryStream();
		await content.CopyToAsync(bytes);
		return bytes.Length > storage.FileSizeLimit ? null : await storage.Upload(fileName, bytes.ToArray());
	}

	/// <summary>
	/// The stored file's bytes ({route}/download?id=…).
	/// </summary>
	public Task<byte[]> DownloadFileAsync(Guid id) => Service<IFileStorageService>.GetInstance().Download(id);

	/// <summary>
	/// Removes the stored file ({route}/delete?id=…).
	/// </summary>
	public Task DeleteFileAsync(Guid id) => Service<IFileStorageService>.GetInstance().Delete(id);

	/// <summary>
	/// What was sent since the last request, as a JSON array; work already queued on the main
	/// thread runs first.
	/// </summary>
	public async Task<string> TakeUpdatesAsync()
	{
		await _dispatcher.Invoke(() => { });

		lock (_outbox)
		{
			var result = "[" + string.Join(",", _outbox) + "]";
			_outbox.Clear();
			return result;
		}
	}

	private Task Send(string type, object data, string? contextId)
	{
		var message = JsonSerializer.Serialize(new { type, contextId, data }, JsonOptions);

		lock (_outbox)
			_outbox.Add(message);

		return Task.CompletedTask;
	}

	/// <summary>
	/// Registers what the framework resolves and no other module registers.
	/// </summary>
	private sealed class WebPlatformModule(WebPlatform platform) : Module
	{
		public override void ConfigureServices(IServiceCollection services)
		{
			services.AddSingleton<IMainThreadDispatcher>(platform._dispatcher);
			services.AddSingleton<ITimerFactory, TimerFactory>();
			services.AddSingleton(platform._application);
			services.AddSingleton<IModuleManager, ModuleManager>();
			services.AddSingleton<IBindingManager, BindingManager>();
			services.AddSingleton<IUploadManager, ChunkUploadService>();
			services.AddSingleton<IVideoEnvironment, VideoEnvironment>();
			services.AddSingleton<IAudioEnvironment, AudioEnvironment>();
			services.AddSingleton<IAppCloseConfirmationManager, AppCloseConfirmationManager>();
			services.AddSingleton<IPageCloseDialog, PageCloseDialog>();
			services.AddSingleton<IRenderingService, RenderingService>();
			services.AddSingleton<IPluginManager, PluginManager>();
			services.AddSingleton<IContextRootFactory, ContextRootFactory>();
			services.AddSingleton<ISecurityService, DefaultSecurityService>();
		}
	}
}
