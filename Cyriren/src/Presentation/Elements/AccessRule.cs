using System.Linq.Expressions;
using Cyriren.Security;
using Cyriren.Services;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Правило доступа элемента: действие над субъектом или роли пользователя, проверяемые в
/// контексте безопасности, который открывает <see cref="ISecurityService"/>. Пока контекст не
/// открыт, доступ запрещён; правило без действия и ролей разрешает доступ.
/// </summary>
public sealed class AccessRule : BaseNotifyPropertyChanged, IAccessRule
{
	private readonly Func<object> _getSubject;
	private ISecurityContext _context;

	public static AccessRule Default { get; } = new(null, [], null);

	public AccessRule(Expression<Func<object>> getSubjectExpression, string action)
		: this(action, [], getSubjectExpression?.Compile())
	{
	}

	public AccessRule(params string[] roles)
		: this(null, roles, null)
	{
	}

	private AccessRule(string action, string[] roles, Func<object> getSubject)
	{
		Action = action;
		Roles = roles;
		_getSubject = getSubject;

		if (action != null || roles.Length > 0)
			OpenContext();
	}

	private async void OpenContext()
	{
		_context = await Service<ISecurityService>.GetInstance().OpenContext();
		FirePropertyChanged(nameof(IsGranted));
	}

	public object Subject => _getSubject?.Invoke();

	public string Action { get; }

	public IReadOnlyList<string> Roles { get; }

	public bool IsGranted
	{
		get
		{
			if (Action == null && Roles.Count == 0)
				return true;

			return _context != null
				&& (Action == null || _context.IsActionGranted(Action, Subject))
				&& (Roles.Count == 0 || _context.IsUserInOneOfRoles(Roles));
		}
	}
}
