namespace Cyriren.Presentation.Elements.Internal;

/// <summary>
/// A form whose entries are validated whenever they change.
/// </summary>
interface IValidatableForm
{
}
