/*
 * Pairs a LimsFillBatch with a container and hands both to a LimsAddContainerOperation when
 * Execute runs.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Process;
using Vallalor.Babel.Workflow.Operation;
namespace Vallalor.Babel.Workflow.Command
{
    public class LimsAddContainer : ICommand
    {
        private LimsAddContainerOperation operation;
        private IContainer container;
        private LimsFillBatch limsFillBatch;
        /// <summary>
        /// Takes the batch before the container, and Execute keeps that order when it calls the
        /// operation.
        /// </summary>
        public LimsAddContainer(LimsAddContainerOperation operation, LimsFillBatch limsFillBatch, IContainer container)
        {
            this.operation = operation;
            this.container = container;
            this.limsFillBatch = limsFillBatch;
        }
        #region ICommand Members

        public void Execute()
        {
            operation.Operate(limsFillBatch, container);
        }

        #endregion
    }
}
