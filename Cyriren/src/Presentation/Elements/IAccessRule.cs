using System.Collections.Generic;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Представляет собой правило доступа, определяющее, имеет ли субъект право выполнять действие.
/// </summary>
public interface IAccessRule
{
	/// <summary>
	/// Субъект доступа (любой объект, указанный пользователем), для которого задано правило.
	/// Объект является значением для onjectState, а его тип программист назначает самостоятельно.
	/// </summary>
	object Subject { get; }

	/// <summary>
	/// Действие, которое определяет правило. Например, ElementActions.View
	/// </summary>
	string Action { get; }

	/// <summary>
	/// Список ролей пользователей, определенных правилом для указанного субъекта и действия
	/// </summary>
	IReadOnlyList<string> Roles { get; }

	/// <summary>
	/// Тип правила: true - разрешающее (если в Roles есть хотя одна из ролей пользователя, действие выполняется)
	/// false - запрещающее (если в Roles хотя одна из ролей пользователя, действие запрещено)
	/// </summary>
	bool IsGranted { get; }
}
