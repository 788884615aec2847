/*
 * Switches a container between full and empty and saves it through the session, undoing the
 * in-memory change if saving fails.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Interface;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Workflow.Operation
{
    public class MdmSwitchContainerTypeOperation
    {
        private BabelSession session = BabelSession.Instance;

        public void Operate(IContainer container, bool noDeaggregation)
        {
            string batchNumber = string.Empty;
            string bestBeforeDate = string.Empty;
            container.IsFull = !container.IsFull;

            // Only when a batchable container becomes empty are its batch number and best-before
            // date kept aside and cleared.
            if (container is IBatchable && !container.IsFull)
            {
                batchNumber = (container as IBatchable).BatchNumber;
                bestBeforeDate = (container as IBatchable).BestBeforeDate;
                (container as IBatchable).BatchNumber = string.Empty;
                (container as IBatchable).BestBeforeDate = string.Empty;
            }

            // On failure the full flag is flipped back and the kept batch data restored before
            // ActionAbortedException is thrown: a full container with batch data becomes empty
            // with cleared batch data, and if the update fails it is full again with its batch
            // data back.
            if (!session.UpdateContainer(container, noDeaggregation))
            {
                // do not continue in case of failure
                container.IsFull = !container.IsFull;
                if (container is IBatchable && container.IsFull)
                {
                    (container as IBatchable).BatchNumber = batchNumber;
                    (container as IBatchable).BestBeforeDate = bestBeforeDate;
                }
                throw new ActionAbortedException();
            }
        }
    }
}
