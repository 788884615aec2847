/*
 * Command that captures a scanned barcode with its container type, active flag and three boolean
 * options, then on Execute forwards them all to the operation in one call. The three constructors
 * differ only in how many options the caller supplies; the ones left out default to false.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
	/// <summary>
	/// Summary description for ContainerScanned.
	/// </summary>
	public class ContainerScanned : ICommand
	{
        private ContainerScannedOperation operation;
		private string barcode;
		private ContainerType type;
        private string activeFlag;
        /// <summary>
        /// Passed through unchanged; this command never reads the options itself.
        /// </summary>
        private bool scanForContainerOnly;
        private bool allowTrackedUntracked;
        private bool getLastMovement;

        /// <summary>
        /// Both allowTrackedUntracked and getLastMovement are false here.
        /// </summary>
        public ContainerScanned(ContainerScannedOperation operation, string barcode, ContainerType type, string activeFlag, bool scanForContainerOnly)
		{
            this.operation             = operation;
			this.barcode               = barcode;
			this.type                  = type;
            this.activeFlag            = activeFlag;
            this.scanForContainerOnly  = scanForContainerOnly;
            this.allowTrackedUntracked = false;
            this.getLastMovement       = false;
		}

        /// <summary>
        /// Same as the first constructor except allowTrackedUntracked is taken from the caller;
        /// getLastMovement stays false.
        /// </summary>
        public ContainerScanned(ContainerScannedOperation operation, string barcode, ContainerType type, string activeFlag, bool scanForContainerOnly, bool allowTrackedUntracked)
        {
            this.operation = operation;
            this.barcode = barcode;
            this.type = type;
            this.activeFlag = activeFlag;
            this.scanForContainerOnly = scanForContainerOnly;
            this.allowTrackedUntracked = allowTrackedUntracked;
            this.getLastMovement = false;
        }

        /// <summary>
        /// Full form: every option comes from the caller.
        /// </summary>
        public ContainerScanned(ContainerScannedOperation operation, string barcode, ContainerType type, string activeFlag, bool scanForContainerOnly, bool allowTrackedUntracked, bool getLastMovement)
        {
            this.operation = operation;
            this.barcode = barcode;
            this.type = type;
            this.activeFlag = activeFlag;
            this.scanForContainerOnly = scanForContainerOnly;
            this.allowTrackedUntracked = allowTrackedUntracked;
            this.getLastMovement = getLastMovement;
        }

        public void Execute()
        {
            // Argument order must match the operation's Operate signature, since the three flags
            // are all bool and a swap would still compile.
            operation.Operate(barcode, type, activeFlag, scanForContainerOnly, allowTrackedUntracked, getLastMovement);
        }
	}
}
