/*
 * Read-only flag telling whether loading is in progress.
 */
namespace Cyriren.Presentation.Elements.Internal;

interface ILoading
{
	bool IsLoading { get; }
}
