using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
	/// <summary>
	/// Summary description for DeliveryNumberNotFoundException.
	/// </summary>
	public class DeliveryNumberNotFoundException : Exception
	{
		/// <summary>
		/// Thrown without a message; the type alone signals the unknown delivery number.
		/// </summary>
		public DeliveryNumberNotFoundException()
		{
		}
	}
}
