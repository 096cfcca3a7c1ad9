/*
 * Exception type that carries only a message, defined in the presentation layer.
 */
using System;

namespace Cyriren.Presentation
{
	public class ApplicationException : Exception
	{
		public ApplicationException(string message) : base(message) { }
	}
}
