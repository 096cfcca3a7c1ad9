namespace Cyriren.IsolatedStorage
{
	using System;

	/// <summary>
	/// Contains constants for controlling the kind of access other FileStream 
	/// objects can have to the same file.
	/// </summary>
	[Flags]
	internal enum FileShare
	{
		/// <summary>
		/// Declines sharing of the current file. Any request to open the file 
		/// (by this process or another process) will fail until the file is 
		/// closed.
		/// </summary>
		None = 0,

		/// <summary>
		/// Allows subsequent opening of the file for reading. If this flag is 
		/// not specified, any request to open the file for reading (by this 
		/// process or another process) will fail until the file is closed. 
		/// However, even if this flag is specified, additional permissions might
		/// still be needed to access the file.
		/// </summary>
		Read = 1,
		
		/// <summary>
		/// Allows subsequent opening of the file for writing. If this flag is
		/// not specified, any request to open the file for writing (by this 
		/// process or another process) will fail until the file is closed. 
		/// However, even if this flag is specified, additional permissions might
		/// still be needed to access the file.
		/// </summary>
		Write = 2,
		
		/// <summary>
		/// Allows subsequent opening of the file for reading or writing. If this
		/// flag is not specified, any request to open the file for reading or 
		/// writing (by this process or another process) will fail until the file
		/// is closed. However, even if this flag is specified, additional 
		/// permissions might still be needed to access the file.
		/// </summary>
		ReadWrite = Read | Write,
    
		/// <summary>
		/// Not supported.
		/// </summary>
		Delete = 4,

		/// <summary>
		/// This flag is not supported. No social level should be assumed based 
		/// on this value. Specifies that the file handle is to be inherited by 
		/// child processes. 
		/// </summary>
		Inheritable = 16
	}
}
