/*
 * Exception that carries the process orders involved, returned by reference so a handler can
 * inspect them.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
	public class MultipleProcessOrdersException : System.Exception
	{
		private List<ProcessOrder> orders;

		public MultipleProcessOrdersException(List<ProcessOrder> orders)
		{
			this.orders = orders;
		}

		public List<ProcessOrder> ProcessOrders
		{
			get { return this.orders; }
		}
	}
}
