/*
 * Ways to open an attachment: default, document viewer, external process or document modifier.
 */
namespace Cyriren.Presentation.Elements
{
	public enum AttachmentOpenMode
	{
		Default,
		DocumentViewer,
		ExternalProcess,
		DocumentModifier
	}
}
