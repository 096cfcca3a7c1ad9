namespace Cyriren.IsolatedStorage
{
	/// <summary>
	/// Specifies how the operating system should open a file.
	/// </summary>
	internal enum FileMode
	{
		/// <summary>
		/// Create a new file. An exception is raised if the file already 
		/// exists.
		/// </summary>
		CreateNew = 1,

		/// <summary>
		/// Create a new file. If the file already exists, it will be 
		/// overwritten.
		/// </summary>
		Create,
    
		/// <summary>
		/// Open an existing file. An exception is raised if the file does 
		/// not exist.
		/// </summary>
		Open,
    
		/// <summary>
		/// Open a file if the file already exists; otherwise, create a new 
		/// file. 
		/// </summary>
		OpenOrCreate,
    
		/// <summary>
		/// Open an existing file. Once opened, the file will be truncated so 
		/// that its size is zero bytes. The calling process must open the file
		/// with at least Write access. An exception is raised if the file does 
		/// not exist.
		/// </summary>
		Truncate,

		/// <summary>
		/// Open the file if it exists and seek to the end of the file, or create 
		/// a new file. This requires Append permissions. Any attempts to read 
		/// fails and throws a NotSupportedException
		/// </summary>
		Append
	}
}
