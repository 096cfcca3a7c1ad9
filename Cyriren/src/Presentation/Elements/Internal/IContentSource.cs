/*
 * Content given by a URL, by a cancellable async loader, or as already loaded ContentData.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Elements.Internal;

interface IContentSource
{
	Uri Url { get; }
	Func<CancellationToken, Task<ContentData>> LoadContentDelegate { get; }
	ContentData Data { get; }
}
