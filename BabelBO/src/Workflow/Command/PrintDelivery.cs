/*
 * Defers a PrintDeliveryOperation call: the constructor stores a Delivery and a language string,
 * and Execute hands both to Operate.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class PrintDelivery : ICommand
    {
        private Delivery delivery ;
        private PrintDeliveryOperation operation;
        private string lang;

        public PrintDelivery(PrintDeliveryOperation operation, Delivery delivery, string lang)
        {
            this.delivery = delivery;
            this.operation = operation;
            this.lang = lang;
        }

        #region ICommand Members

        public void Execute()
        {
            // Each call of Execute runs Operate again with the same delivery and language.
            this.operation.Operate(delivery, lang);
        }
        #endregion
    }
}
