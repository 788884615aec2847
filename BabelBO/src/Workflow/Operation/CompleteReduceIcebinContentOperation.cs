/*
 * Lowers an ice bin's content to a new quantity and books the removed amount as a cost-center
 * movement through the session. The difference between the current content and the new value is
 * computed first. A negative new value is treated as zero, a value above the current content
 * aborts with a message, and an unchanged value returns without doing anything.
 */
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
    public class CompleteReduceIcebinContentOperation
    {
        #region PrivateMemebers

        private IBabelResourceManager manager = BabelContext.BabelResourceManager;
        private BabelSession session = BabelSession.Instance;
        #endregion // PrivateMemebers

        #region Methods

        public void Operate(IceBin icebin, decimal newQuantity)
        {
            if (newQuantity < 0)
            {
                newQuantity = 0;
            }
            decimal originalQuantity = icebin.Content.Quantity;
            // For example, content 10 and new value 4 give a removal of 6: the bin's amount
            // becomes 4 and the movement carries 6 in the bin's amount unit.
            decimal quantity = originalQuantity - newQuantity;

            if (quantity < 0)
            {
                BabelContext.Dialog.Show(
                    string.Format(manager.GetString("ERROR_QUANTITY_TOO_BIG"), 
                                  icebin.ActualAmount.ToString()));
                throw new ActionAbortedException();
            }

            if (quantity == 0)
            {
                return;
            }

            icebin.ActualAmount = newQuantity;

            CostcenterMovement movement = new CostcenterMovement("201",
                session.User.GetParameterValue("REDUCE_CONTENT_COSTCENTER"));

            IUntracked untracked = icebin.Content.Clone() as IUntracked;
            untracked.Quantity = quantity;
            untracked.Unit = icebin.AmountUnit;
            movement.AddUntracked(untracked, icebin.BatchNumber);

            // If the session reports a failed booking, the action is aborted.
            if (!session.CompleteReduceIcebinQuantity(movement, icebin))
            {
                throw new ActionAbortedException();
            }
        }
        #endregion // Methods
    }
}
