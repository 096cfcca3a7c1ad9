/*
 * Platform services: a cancellable stream for a URI, the application's isolated user store, and an
 * MD5 hash string for an input string.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Cyriren.Services
{
	internal interface IPlatformServices
	{
		Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken);

		Cyriren.IsolatedStorage.IIsolatedStorageFile GetUserStoreForApplication();

		string GetMD5Hash(string input);
	}
}
