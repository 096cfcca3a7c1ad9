/*
 * Immutable pair of a content type and its data as a Base64 string.
 */
using System;

namespace Cyriren.Presentation.Elements.Internal
{
	internal class ContentData
	{
		public ContentData(ContentType contentType, string dataBase64)
		{
			ContentType = contentType;
			DataBase64 = dataBase64;
		}

		public ContentType ContentType { get; }
		public String DataBase64 { get; }
	}
}
