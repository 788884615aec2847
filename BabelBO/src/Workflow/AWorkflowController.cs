using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Printing.Printer;

namespace Vallalor.Babel.Workflow
{
    /// <summary>
    /// Base class for all controllers. All controller inherit from this class
    /// </summary>
    public abstract class AWorkflowController : IWorkflowController
    {
        #region Protected members
        /// <summary>
        /// Access to the Logger with DEBUG as Threshold
        /// </summary>
        protected static readonly Interface.ILogger log = Utility.Logger.LogManager.GetLogger();

        /// <summary>
        /// specifies the operation that will be executed
        /// </summary>
        protected ICommand command;
        #endregion

        #region Public members
        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="command">the command that will be executed on the "Execute" method</param>
        public AWorkflowController(ICommand command)
        {
            // The command is stored here so that subclasses can execute it in Process(bool).
            this.command = command;
        }

        #region IWorkflowController Members

        /// <summary>
        /// Processes an operation
        /// </summary>
        public abstract void Process(bool setTransaction);

        /// <summary>
        /// Processes an operation
        /// </summary>
        public void Process()
        {
            this.Process(true);      
        }
        #endregion

        #endregion
    }
}
