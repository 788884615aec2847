/*
 * Stores an operation, an ice bin and a quantity, and Execute forwards the bin and the quantity to
 * the operation.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;
namespace Vallalor.Babel.Workflow.Command
{
	public class CompleteReduceIcebinContent : ICommand
	{
        private CompleteReduceIcebinContentOperation operation;
        private IceBin icebin;
        /// <summary>
        /// A decimal value, so the quantity Execute uses is fixed when the command is built.
        /// </summary>
        private decimal newQuantity;
        public CompleteReduceIcebinContent( CompleteReduceIcebinContentOperation operation, IceBin icebin, decimal newQuantity )
		{
			this.operation = operation;
            this.icebin = icebin;
            this.newQuantity = newQuantity;
		}
        #region ICommand Members

        public void Execute()
        {
            this.operation.Operate(icebin, newQuantity);
        }

        #endregion
    }
}
