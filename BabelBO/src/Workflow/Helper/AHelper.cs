/*
 * Shared base for helpers that handle a scanned container (a pallet or a cylinder) against a
 * deliverable. The constructor works out the pallet behind the scanned container once and keeps it
 * in the pallet field. AffectedContainers, the pallet checks and ProcessPallet all read that
 * cached pallet. ProcessPallet drives the pallet case: it stores the scanned pallet in the session
 * and builds a dialog button mask. It then asks the user, or reuses the mode stored in the
 * session. Finally it returns a workflow controller, throws an exception that carries the chosen
 * path, or returns null. Subclasses supply the steps that add containers and the storage behind
 * Deliverable.
 */
namespace Vallalor.Babel.Workflow.Helper
{
    using System.Collections.Generic;
    using Vallalor.Babel.BabelAppContext;
    using Vallalor.Babel.BO;
    using Vallalor.Babel.BO.Util;
    using Vallalor.Babel.Dialog;
    using Vallalor.Babel.Interface;
    using Vallalor.Babel.Session;
    using Vallalor.Babel.Transaction;
    using Vallalor.Babel.Utility.Logger;
    using Vallalor.Babel.Validating;
    using Vallalor.Babel.Validating.Validators;
    using Vallalor.Babel.Workflow.Command;
    using Vallalor.Babel.Workflow.Operation;
    using Vallalor.Babel.Workflow.Operation.Exceptions;

    public abstract class AHelper : IHelper
    {
        #region Fields (5)

        protected static readonly ILogger log = LogManager.GetLogger();
        protected IContainer container;
        protected Pallet pallet;
        protected IBabelResourceManager manager = BabelContext.BabelResourceManager;
        /// <summary>
        /// The singleton session holds state shared between scans: the user's credentials and
        /// parameters, the scanned pallet, the pallet processing mode and the current transaction.
        /// </summary>
        private BabelSession session = BabelSession.Instance;

        #endregion Fields

        #region Constructors (1)

        internal AHelper(IDeliverable deliverable, IContainer container)
        {
            this.Deliverable = deliverable;
            this.Container = container;
            // The pallet is resolved only here, so assigning Container later does not refresh it.
            // ProcessPallet sets it to null once a cylinder is taken out or the pallet is broken.
            this.pallet = this.GetPallet(container);
        }

        #endregion Constructors

        #region Properties (4)

        public abstract IDeliverable Deliverable { get; set; }

        /// <summary>
        /// creates a list of all containers affected, mostly to find out if some barcodes are already in use, i.e. the barcode needs to be changed
        /// </summary>
        /// <returns>returns a list of all containers affected, mostly to find out if some barcodes are already in use, i.e. the barcode needs to be changed</returns>
        public List<IContainer> AffectedContainers
        {
            get
            {
                List<IContainer> containers = new List<IContainer>();
                // For a pallet (or a cylinder on a pallet) holding two cylinders, the list has
                // three entries: the pallet first, then both cylinders. For a container with no
                // pallet, the list holds only the scanned container.
                if (this.pallet != null)
                {
                    containers.Add(this.pallet);
                    foreach (Cylinder cyl in this.pallet.Cylinder)
                    {
                        containers.Add(cyl);
                    }
                }
                else
                {
                    containers.Add(this.container);
                }
                return containers;
            }
        }

        public Pallet Pallet
        {
            get
            {
                return pallet;
            }
        }

        /// <summary>
        /// create the way the ContainerDialog needs to be called by the View
        /// </summary>
        public virtual byte PalletDialogButtons2Display
        {
            get
            {
                Pallet pallet = this.container as Pallet;
                // The mask starts with Cancel and ORs in one flag per option. TakeContainerOut is
                // added only for a cylinder. BreakPallet is added when the pallet holds at least
                // one cylinder. GoPalletise is added when the user may run the palletisation
                // transaction.
                byte display = (byte)PalletDialogResult.Cancel;
                
                if (this.container is Cylinder)
                {
                    display |= (byte)PalletDialogResult.TakeContainerOut;
                    pallet = (this.container as Cylinder).Pallet;
                }
                if (pallet.Cylinder.Count > 0)
                {
                    display |= (byte)PalletDialogResult.BreakPallet;
                }
                if (this.session.User.Credentials.IsValidTransaction(Transactions.Palletisation))
                {
                    display |= (byte)PalletDialogResult.GoPalletise;
                }
                // When nothing beyond Cancel was added, the mask becomes Information alone.
                // ProcessPallet treats that value as "no dialog" and returns null straight away.
                if (display == (byte)PalletDialogResult.Cancel)
                {
                    display = (byte)PalletDialogResult.Information;
                }
                return display;
            }
        }

        public IContainer Container { get => container; set => container = value; }

        protected Pallet GetPallet(IContainer container)
        {
            // Returns the container itself when it is a pallet, or the cylinder's pallet (which
            // may be null) when it is a cylinder. Any other container yields null.
            Pallet retPallet = container as Pallet;
            if (retPallet == null && container is Cylinder)
            {
                retPallet = (container as Cylinder).Pallet;
            }
            return retPallet;
        }

        #endregion Properties

        #region Methods (14)

        // Abstract Methods (4)

        public abstract bool ContainerNeeded();

        public abstract void AddContainer();

        public abstract void AddContainerAsExtraload();

        public abstract void AddMappedContainer(ContainerItemMapping mapping);

        // Public Methods (7) 

        public virtual bool AllowsContainerAsExtraLoad()
        {
            // Only a Delivery can refuse extra load through its own flag; other deliverables go
            // straight to the user's ExtraLoad transaction right.
            if ((this.Deliverable is Delivery) && !(this.Deliverable as Delivery).AllowsExtraLoad)
            {
                return false;
            }
            return this.session.User.Credentials.IsValidTransaction(Transactions.ExtraLoad);
        }

        public virtual BabelDialogResult ShowNotNeededDialog()
        {
            // The resource text takes the barcode as its first argument and the deliverable number
            // as its second; the list overloads below pass joined barcodes in that first slot
            // instead.
            return BabelContext.Dialog.Show(string.Format(this.manager.GetString("QUESTION_CONTAINER_NOT_NECESSARY"), this.container.Barcode, this.Deliverable.Number), string.Empty, BabelMessageBoxButtons.YesNo);
        }

        public BabelDialogResult ShowNotNeededDialog(List<IContainer> containers)
        {
            string notNeededBarcodes = FormatNotNeededBarcodes(containers);
            return BabelContext.Dialog.Show(string.Format(this.manager.GetString("QUESTION_CONTAINER_NOT_NECESSARY"), notNeededBarcodes, this.Deliverable.Number), string.Empty, BabelMessageBoxButtons.YesNo);
        }

        public virtual BabelDialogResult ShowNotNeededInformation()
        {
            return BabelContext.Dialog.Show(string.Format(this.manager.GetString("INFO_CONTAINER_NOT_NECESSARY"), this.container.Barcode, this.Deliverable.Number));
        }

        public BabelDialogResult ShowNotNeededInformation(List<IContainer> containers)
        {
            string notNeededBarcodes = FormatNotNeededBarcodes(containers);
            return BabelContext.Dialog.Show(string.Format(this.manager.GetString("INFO_CONTAINER_NOT_NECESSARY"), notNeededBarcodes, this.Deliverable.Number));
        }

        public virtual IWorkflowController ProcessPallet(IContainerAction iContainerAction)
        {
            // The session's scanned pallet is the pallet itself, or the pallet a scanned cylinder
            // sits on.
            this.session.ScannedPallet = this.container as Pallet;
            if (this.container is Cylinder)
            {
                Cylinder cylinder = this.container as Cylinder;
                this.session.ScannedPallet = cylinder.Pallet;
            }
            
            byte buttons2Dipaly = this.PalletDialogButtons2Display;

            if (buttons2Dipaly != (byte)PalletDialogResult.Information)
            {
                try
                {
                    // The dialog is shown only while the session mode is Information. Any other
                    // stored mode is reused without asking, so one choice carries over to later
                    // scans.
                    this.session.PalletProcessingMode =  this.session.PalletProcessingMode == PalletDialogResult.Information 
                        ? BabelContext.PalletDialog.Show(buttons2Dipaly) 
                        : this.session.PalletProcessingMode;

                    switch (this.session.PalletProcessingMode)
                    {
                        case PalletDialogResult.TakePallet:
                            // Taking the whole pallet is checked only when online. If any pallet
                            // or cylinder error is left unhandled, the scan is cancelled through
                            // the exception.
                            if (this.session.BabelIsOnline && !CheckPalletisedContainers(iContainerAction))
                            {
                                throw new PalletisedContainerScannedException(PalletDialogResult.Cancel);
                            }
                            break;
                        case PalletDialogResult.TakeContainerOut:
                            {
                                // if the scanned container is a cylinder that is on a pallet, 
                                // remove the cylinder from the pallet and then continue as if 
                                // the cylinder was scanned instead.
                                RemoveContainerFromPalletOperation operation = new RemoveContainerFromPalletOperation();
                                ICommand command = new RemoveContainerFromPallet(operation, this.session.ScannedPallet, this.container as Cylinder);
                                // The controller is built first. Afterwards the cylinder's pallet
                                // link and the cached pallet are cleared, so this helper and
                                // AffectedContainers treat the cylinder as a loose container from
                                // here on.
                                IWorkflowController workflowController = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);

                                (this.container as Cylinder).Pallet = null;
                                this.pallet = null;
                                return workflowController;
                            }
                        case PalletDialogResult.BreakPallet:
                            {
                                BreakPalletOperation operation = new BreakPalletOperation();
                                ICommand command = new BreakPallet(operation, this.session.ScannedPallet, false);
                                IWorkflowController workflowController = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);

                                if (this.container is Cylinder)
                                {
                                    (this.container as Cylinder).Pallet = null;
                                }
                                this.pallet = null;
                                // Unlike TakeContainerOut, the controller for breaking the pallet
                                // reaches the caller only inside this exception.
                                throw new BreakPalletException(workflowController);
                            }
                        case PalletDialogResult.GoPalletise:
                            throw new PalletisedContainerScannedException(PalletDialogResult.GoPalletise);
                        default:
                            throw new PalletisedContainerScannedException(PalletDialogResult.Cancel);
                    }
                }
                catch (System.Exception e)
                {
                    // The two flow exceptions go on to the caller. Any other exception is logged,
                    // and the method then returns null as if no dialog were needed.
                    if (e is PalletisedContainerScannedException || e is BreakPalletException)
                    {
                        throw e;
                    }
                    log.Error("AHelper - ProcessPallet", e);
                }
            }
            return null;
        }

        public bool CheckPalletisedContainers(IContainerAction containerAction)
        {
            IValidator validator = null;
            // For a scanned cylinder, its pallet is validated first, and an unhandled pallet error
            // ends the check with false before any cylinder is looked at. For a scanned pallet,
            // this step is skipped.
            if (this.container is Cylinder)
            {
                // first check the pallets values, because if we can handle pallet errors, we don't need to check the cylinders!
                validator = ValidatorFactory.Instance.GetValidator(this.pallet);
                validator.Validate(this.session.Transaction.Transaction);
                if (validator.HasErrors && !containerAction.ErrorsHandled(this.Deliverable, validator.Errors, this.session.Transaction.Transaction, this.pallet))
                {
                    return false;
                }
            }
            // now check all of the cylinders, but with the pallet criteria, not the cylinder criteria!
            foreach (Cylinder cylinder in this.pallet.Cylinder)
            {
                // if a pallet is scanned, all the containers need to be checked. only the scanned cylinder gets checked otherwise.
                if ((this.container is Pallet) || !cylinder.Equals(this.container as Cylinder))
                {
                    // This runs for every cylinder when a pallet was scanned. When a cylinder was
                    // scanned, that cylinder is skipped and each other cylinder on its pallet is
                    // validated. The check stops with false at the first error that ErrorsHandled
                    // does not accept.
                    validator = ValidatorFactory.Instance.GetValidator(cylinder);
                    validator.Validate(this.session.Transaction.Transaction);
                    if (validator.HasErrors && !containerAction.ErrorsHandled(this.Deliverable, validator.Errors, this.session.Transaction.Transaction, cylinder))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        // Private Methods (1) 

        private string FormatNotNeededBarcodes(List<IContainer> containers)
        {
            // Joins the barcodes with a comma and a space: barcodes A1 and B2 give "A1, B2", and
            // an empty list gives an empty string.
            string notNeededBarcodes = string.Empty;
            foreach (IContainer container in containers)
            {
                if (notNeededBarcodes == string.Empty)
                {
                    notNeededBarcodes = container.Barcode;
                }
                else
                {
                    notNeededBarcodes = notNeededBarcodes + ", " + container.Barcode;
                }
            }
            return notNeededBarcodes;
        }

        // Protected Methods (2) 

        /// <summary>
        /// checks if all containers are allowed for this customer
        /// </summary>
        /// <param name="containers"></param>
        /// <param name="delivery"></param>
        /// <returns></returns>
        protected bool AllowsContainerDelivery(List<IContainer> containers, Delivery delivery)
        {
            // Only cylinders are checked. The first refusal is kept, and each later refused
            // cylinder is added to that same exception. One dialog then lists every refused
            // container, and the method returns false.
            ContainerNotAllowedForCustomerException exception = null;
            foreach (IContainer container in containers)
            {
                if (container is Cylinder)
                {
                    try
                    {
                        delivery.AllowsContainerDelivery(container);
                    }
                    catch (ContainerNotAllowedForCustomerException e)
                    {
                        if (exception == null)
                        {
                            exception = e;
                        }
                        else
                        {
                            exception.AddContainer(container, e.ProductionDate, e.CustomerNumber);
                        }
                    }
                }
            }
            if (exception != null)
            {
                BabelContext.Dialog.Show(exception.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// checks if the container is assigned to the sales order or can be assigned to the sales order
        /// </summary>
        protected bool CheckSalesOrderAssignment(IContainer c, DeliveryItem item)
        {
            // if the scanned container is not assigned to the delivery, PickUp the Container
            if (!c.IsEmpty && c.FullProduct.IsConfigurable && this.session.User.ParameterActive("CONFIGURABLE_NEEDS_ORDER_REF"))
            {
                // The check applies only to a non-empty container with a configurable product, and
                // only while the user's parameter is active. Stock and deliver-returns-PO items
                // are matched against VgBelAcc and VgPosAcc; all other items are matched against
                // VgBel and VgPos. Any mismatch returns false.
                if ((item.IsStock || item.IsDeliverReturnsPo) && c.AufNr == item.VgBelAcc && c.PosNr == item.VgPosAcc)
                {
                    // fine, this would be the from virtual assignment
                }
                else if (!item.IsStock && !item.IsDeliverReturnsPo && c.AufNr == item.VgBel && c.PosNr == item.VgPos)
                {
                    // fine
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        #endregion Methods
    }
}
