/*
 * Marker exception with no members, recognised by its type alone.
 */
using System;

namespace Vallalor.Babel.Validating.Validators.Exceptions
{
	public class TemporaryBarcodeException : Exception
	{
	}
}
