using System;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;

using System.Data;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Utility;

using Vallalor.Babel.Workflow.Operation.Exceptions;


namespace Vallalor.Babel.Workflow.Operation
{
    /// <summary>
    /// Handles the barcode chage for a given container
    /// </summary>
    public class ChangeBarcodeOperation
    {
        private static readonly ILogger log = Utility.Logger.LogManager.GetLogger();

        #region Attributes

        private BabelSession session = BabelSession.Instance;
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        # endregion Attributes

        #region Methods
        /// <summary>
        /// Changes the barcode of the scanned container and stores this
        /// in the database.
        /// Will trigger the containermaster bookkeeping
        /// </summary>
        /// <param name="container">container which barcode shall be changed</param>
        /// <param name="barcode">new barcode</param>
        /// <exception cref="Exceptions.BarcodeChangeFailedException">
        /// is thrown if the containers barcode shall not be changed.
        /// Reason could be a temporary barcode format or a failed save of the container.
        /// </exception>
        internal void Operate(IContainer container, String barcode)
        {
            //Implement new Barcode formatting rule:
            barcode = session.BarcodeFormatter.GetFormattedBarcode(barcode);   
            
            //set barcode
            container.Barcode = barcode;

            //a temporary barcode must not be assigned
            if (session.BarcodeFormatter.IsBarcodeTemporary(container))
            {
                // The barcode has already been set on the container before this check, and it is
                // not reset when the check fails.
                BabelContext.Dialog.Show(manager.GetString("WRONG_BARCODE_FORMAT"));
                throw new BarcodeChangeFailedException();
            }

            // Both values are read before SaveContainer, which may set the container id; a
            // container with no id before saving is a new one.
            bool hasNoContainerId = container.ContainerId.Equals(String.Empty);
            bool isBookSapGoodsReceipt = container.BookSapGoodsReceipt;

            //save and check if a book keeping for this cylinder is necessary
            if (
                !session.SaveContainer(
                    container
                    ) 
                )
            {
                //throw exception
                throw new BarcodeChangeFailedException();
            }

            // The container has been saved, so it no longer counts as changed.
            container.PropertyChanged = false;

            // make a book keeping if necessary
            if(hasNoContainerId && isBookSapGoodsReceipt) //== "" so it is new
            {
                try
                {
                    // SAP MDM trial: GI booking
                    ContainerMdmBookSapGoodsReceiptOperation op = new ContainerMdmBookSapGoodsReceiptOperation();
                    Command.ContainerMdmBookSapGoodsReceipt gi = new Command.ContainerMdmBookSapGoodsReceipt(op, container);
                    IWorkflowController ctrl2 = BabelContext.WorkFlowControllerFactory.GetWorkflowController(gi);
                    // A failed booking is only logged and does not undo the barcode change.
                    ctrl2.Process();
                }
                catch{
                    log.Debug("Exception during SAP MDM GI booking");
                }
            }

            // only possible in online mode after successful save-container transaction
            if(container.ContainerId.Equals(String.Empty)) 
            {
                // If SaveContainer left the id empty, the container is scanned again by barcode to
                // load the id.
                log.Error("unexpected error: ID not set by SaveContainer => re-read it");
                try
                {
                    ContainerScannedOperation o = new ContainerScannedOperation();
                    // "X" is passed as a flag of the container scan command.
                    Command.ContainerScanned cmd = new Command.ContainerScanned(o, container.Barcode, session.SelectedContainerType, "X", true);
                    IWorkflowController wc = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
                    wc.Process(false);
                }
                catch (Vallalor.Babel.Exceptions.WasConnectionErrorException)
                {
                }
            }
        }
        # endregion Methods
    }
}
