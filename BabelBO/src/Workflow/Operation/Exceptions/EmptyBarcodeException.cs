using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
	/// <summary>
	/// Summary description for EmptyBarcodeException.
	/// </summary>
	public class EmptyBarcodeException : Exception
	{
		/// <summary>
		/// Thrown without a message; the type alone tells the barcode was empty.
		/// </summary>
		public EmptyBarcodeException()
		{
		}
	}
}
