using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
	/// <summary>
	/// Summary description for WrongUsernamePasswdException.
	/// </summary>
	public class WrongUsernamePasswdException : Exception
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public WrongUsernamePasswdException()
		{
		}
	}
}
