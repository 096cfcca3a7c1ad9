/*
 * Defines the exception type for security failures with the standard constructors. The protected
 * constructor lets this [Serializable] type be restored from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace Cyriren.Security
{

	/// <summary>
	/// ���������� ��� ������� ���� ������ � ��������
	/// </summary>
	[Serializable]
	public class SecurityException : Exception
	{
		public SecurityException()
		{
		}

		public SecurityException(string message) : base(message)
		{
		}

		public SecurityException(string message, Exception innerException) : base(message, innerException)
		{
		}

		protected SecurityException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
