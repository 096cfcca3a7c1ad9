using Cyriren.Platform;
using Cyriren.Platform.ViewStates.Commands;
using Cyriren.Presentation.Platform.Modules.Navigation;
using Cyriren.Presentation.Platform.Modules.PrintPdf;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Приложение: корень дерева элементов. Его содержимое - корневая страница, которую
/// создаёт <see cref="CreateRootPage"/> при запуске.
/// </summary>
public abstract class Application : Container, IRootElement
{
	private Page _content;
	private Page _modalPage;
	private string _title;
	private string _icon;
	private ApplicationLogo _logo = new();
	private WebFontFamily _webFont;

	protected Application()
	{
		Current = this;
		Bar = new ApplicationBar { Parent = this };
		OpenUrlDelegate = (url, newWindow) => Service<IModuleManager>.GetInstance().SendCommand(
			new NavigationModuleOpenUrlCommand(url, newWindow ? UrlOpenTarget.Blank : UrlOpenTarget.Self), ContextId);
	}

	public static Application Current { get; private set; }

	public static PlatformType PlatformType { get; internal set; } = PlatformType.Browser;

	public string ContextId { get; internal set; } = string.Empty;

	public Uri HostBaseAddress { get; internal set; }

	public UriString NavigationAddress { get; internal set; }

	public ApplicationEnvironment Environment { get; } = new ApplicationEnvironment();

	public ApplicationBar Bar { get; }

	public ApplicationThemeColors ThemeColors { get; } = new ApplicationThemeColors();

	/// <summary>
	/// Шрифт приложения; null - шрифт клиента.
	/// </summary>
	public WebFontFamily WebFont
	{
		get => _webFont;
		set => SetProperty(ref _webFont, value);
	}

	public bool IsDebugMode { get; set; }

	public bool AccentTopNavigationButton { get; set; } = true;

	public IReadOnlyCollection<string> ExperimentalFeatures { get; set; } = [];

	public string Title
	{
		get => _title;
		set => SetProperty(ref _title, value);
	}

	/// <summary>
	/// Адрес значка приложения.
	/// </summary>
	public string Icon
	{
		get => _icon;
		set => SetProperty(ref _icon, value);
	}

	public ApplicationLogo Logo
	{
		get => _logo;
		set => SetProperty(ref _logo, value);
	}

	public RootPage RootPage => _content as RootPage;

	/// <summary>
	/// The page shown: null until startup ends.
	/// </summary>
	public Page Content
	{
		get => _content;
		internal set
		{
			if (_content != null)
				_content.Parent = null;

			SetProperty(ref _content, value);

			if (value != null)
				value.Parent = this;

			FirePropertyChanged(nameof(RootPage));
		}
	}

	public Page ModalPage
	{
		get => _modalPage;
		set
		{
			if (_modalPage != null)
				_modalPage.Parent = null;

			SetProperty(ref _modalPage, value);

			if (value != null)
				value.Parent = this;
		}
	}

	/// <summary>
	/// Opens a url; by default the browser opens it, in a new tab when asked.
	/// </summary>
	public Action<string, bool> OpenUrlDelegate { get; set; }

	protected abstract RootPage CreateRootPage();

	/// <summary>
	/// Adds the application's own modules to the platform's.
	/// </summary>
	protected internal virtual void CollectModules(List<Module> modules)
	{
	}

	/// <summary>
	/// Shows the root page. An application that needs a startup or logon page shows it here first,
	/// with <see cref="ShowUntilClosedAsync"/>.
	/// </summary>
	protected internal virtual Task Startup()
	{
		Content = CreateRootPage();
		Content.Appear();
		return Task.CompletedTask;
	}

	/// <summary>
	/// Shows the page as the application's content; the task ends when the page is closed.
	/// </summary>
	protected internal Task ShowUntilClosedAsync(Page page)
	{
		var closed = new TaskCompletionSource();
		page.Closed += (sender, args) => closed.TrySetResult();
		Content = page;
		page.Appear();
		return closed.Task;
	}

	/// <summary>
	/// Starts the element tree; startup runs from its controller.
	/// </summary>
	internal new Task Start()
	{
		// The root layout reads the theme colours, which tell no one of a change: they are set before the start.
		ThemeColors.Freeze();
		base.Start();
		return Task.CompletedTask;
	}

	public void OpenUrl(string url, bool newWindow) => OpenUrlDelegate(url, newWindow);

	public void Print(string url)
	{
		Service<IModuleManager>.GetInstance().SendCommand(new PrintPdfPrintModuleCommand(url), ContextId);
	}

	/// <summary>
	/// Returns false when the exception is not handled and must be rethrown.
	/// </summary>
	public virtual bool HandleUnhandledException(Exception exception)
	{
		Bar.ErrorMessage = exception.Message;
		return true;
	}
}
