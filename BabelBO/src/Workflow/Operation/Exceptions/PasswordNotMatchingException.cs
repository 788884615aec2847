/*
 * Exception with no fields; catching the type is the whole signal.
 */
using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
	public class PasswordNotMatchingException: Exception
	{
	}
}
