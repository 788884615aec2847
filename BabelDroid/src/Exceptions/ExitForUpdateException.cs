/*
 * Exception type that adds no message, data or members to System.Exception.
 */
using System;

namespace Vallalor.Babel.Droid.Exceptions
{
	class ExitForUpdateException : System.Exception
	{
		public ExitForUpdateException() { }
	}
}
