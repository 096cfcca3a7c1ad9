/*
 * Opens the file at the given path through the registered file system service, which runs it in an
 * external process.
 */
using System;

using Cyriren.Presentation.Services;

namespace Cyriren
{
	public static class FileSystem
	{
		public static async System.Threading.Tasks.Task OpenFile(string path)
		{
			await Service<IFileSystemService>.GetInstance().OpenFileInExternalProcess(path);
		}
	}
}
