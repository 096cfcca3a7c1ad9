namespace Cyriren.IsolatedStorage
{
	using System.IO;

	/// <summary>
	/// The application's isolated file store on the device, as given by
	/// IPlatformServices.GetUserStoreForApplication.
	/// </summary>
	internal interface IIsolatedStorageFile
	{
		/// <summary>
		/// Opens a file of the store with the given mode, access and sharing.
		/// </summary>
		Stream OpenFile(string path, FileMode mode, FileAccess access, FileShare share);
	}
}
