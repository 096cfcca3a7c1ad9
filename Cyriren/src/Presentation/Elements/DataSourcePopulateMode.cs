/*
 * Two fill modes for a data source: reset, or load the next page.
 */
namespace Cyriren.Presentation.Elements;

enum DataSourcePopulateMode
{
	Reset,
	NextPage
}
