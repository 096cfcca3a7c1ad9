namespace Cyriren
{
	internal sealed class InternalCyrirenException : Exception
	{
		/// <summary>
		/// Wraps a failure with a fixed message; the cause lives only in the inner exception.
		/// </summary>
		internal InternalCyrirenException(Exception innerException) : base("Ошибка приложения", innerException)
		{
		}
	}

	public sealed class CyrirenException : Exception
	{
		public CyrirenException(string message) : base(message)
		{
		}

		/// <summary>
		/// Keeps the cause's message and the cause itself.
		/// </summary>
		public CyrirenException(Exception innerException) : base(innerException.Message, innerException)
		{
		}
	}
}
