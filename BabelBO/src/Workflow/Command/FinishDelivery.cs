/*
 * Command that stores a delivery, a date string and an online flag, and passes all three unchanged
 * to the operation's Operate on Execute.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
	/// <summary>
	/// Summary description for FinishDelivery.
	/// </summary>
	public class FinishDelivery : ICommand
	{
		private FinishDeliveryOperation operation;
        private Delivery delivery;
        /// <summary>
        /// Kept as the caller's string; this command does not parse or check it.
        /// </summary>
        private string date;
        private bool online;


        public FinishDelivery(FinishDeliveryOperation operation, Delivery delivery, string date, bool online)
		{
			this.operation = operation;
            this.delivery  = delivery;
            this.date      = date;
            this.online    = online;
        }

        public void Execute()
		{
            operation.Operate(delivery, date, online);
		}
	}
}
