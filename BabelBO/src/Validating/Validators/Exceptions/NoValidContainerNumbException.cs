using System;

namespace Vallalor.Babel.Validating.Validators.Exceptions
{
	/// <summary>
	/// Summary description for NoValidContainerNumbException.
	/// </summary>
	public class NoValidContainerNumbException : Exception
	{
		/// <summary>
		/// Carries only the message text; there is no inner-exception constructor.
		/// </summary>
		public NoValidContainerNumbException(string message) : base(message)
		{
		}
	}
}
