/*
 * Carries a module error code and uses the code as the message when the message is null.
 */
namespace Cyriren.Platform
{
	public class ModuleRequestException : Exception
	{
		public string ErrorCode { get; }

		public ModuleRequestException(string errorCode, string message) : base(message ?? errorCode)
		{
			ErrorCode = errorCode;
		}
	}
}
