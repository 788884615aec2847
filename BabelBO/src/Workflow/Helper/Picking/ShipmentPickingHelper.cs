using System.Collections;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Workflow.Command;

namespace Vallalor.Babel.Workflow.Helper.Picking
{
    /// <summary>
    /// Picking Helper for a Shipment.
    /// </summary>
    public class ShipmentPickingHelper : APickingHelper
    {
        #region Attributes
        private Shipment shipment;
        private Session.BabelSession babelSession = Session.BabelSession.Instance;

        private List<IContainer> extraload = new List<IContainer>();
        #endregion

        #region constructor
        /// <summary>
        /// Creates a new instance of ShipmentPickingHelper
        /// </summary>
        /// <param name="deliverable">a Shipment instance</param>
        /// <param name="container">The scanned container</param>
        internal ShipmentPickingHelper(IDeliverable deliverable, IContainer container)
            : base(deliverable, container)
        {

        }
        #endregion

        #region IPickingHelper Members
        /// <summary>
        /// Returns the Shipment underlying deliverable. To set up a deliverable use the PickingHelperFactory.
        /// </summary>
        public override IDeliverable Deliverable
        {
            get
            {
                return this.shipment;
            }
            set
            {
                // The "as" cast leaves the shipment null when the value is not a Shipment, rather
                // than throwing.
                this.shipment = value as Shipment;
            }
        }

        /// <summary>
        /// Checks whether the container is alerady picked, doesn't check whether the picked item
        /// itself is already picked.
        /// </summary>
        public override bool ContainerIsAlreadyPicked()
        {
            // With a pallet set, the pallet counts as already picked if the pallet itself or any
            // one of its cylinders is already on the shipment.
            if (this.pallet != null)
            {
                if (this.shipment.ContainerIsAlreadyPicked(this.pallet) == true)
                {
                    return true;
                }

                //Pallet
                foreach (Cylinder cylinder in this.pallet.Cylinder)
                {
                    if (this.shipment.ContainerIsAlreadyPicked(cylinder) == true)
                    {
                        return true;
                    }
                }

                return false;
            }
            else
            {
                return this.shipment.ContainerIsAlreadyPicked(this.container);
            }
        }

        /// <summary>
        /// Checks if the scanned container is needed for any open position for the given deliverable.
        /// </summary>
        public override bool ContainerNeeded()
        {
            // A full ice bin is needed only if the shipment needs the bin and also needs its
            // content, which is checked through a separate helper for the content with status
            // "02".
            if ((this.container is IceBin) && this.container.IsFull)
            {
                return this.shipment.ItemCollection.Needs(this.AffectedContainers, this.extraload) && PickingHelperFactory.GetInstance(
                    this.shipment, ((IceBin)this.container).Content, "02").UntrackedNeeded();
            }
            else
            {
                return this.shipment.ItemCollection.Needs(this.AffectedContainers, this.extraload);
            }
        }

        /// <summary>
        /// Adds a container of a QuantityCacheItem to a given deliverable and increments the picked
        /// quantity of that item.
        /// </summary>
        public override void AddContainer()
        {
            // Each changed item is copied into Items when it is missing there, and then every
            // container it holds is counted and recorded as picked.
            foreach (DictionaryEntry entry in this.shipment.ItemCollection.ChangedItems)
            {
                if (this.shipment.ItemCollection.Items.ContainsKey(entry.Key) == false)
                {
                    this.shipment.ItemCollection.Items.Add(entry.Key, entry.Value);
                }

                QuantityCacheItem item = entry.Value as QuantityCacheItem;
                foreach (IContainer container in item.Container)
                {
                    // Actual goes up by one per container, so an item holding three containers
                    // adds three.
                    item.Actual++;
                    this.shipment.AddPickedContainer(container);
                    // For a full ice bin the content is booked as picked untracked goods as well
                    // as the bin itself.
                    if ((container is IceBin) && container.IsFull)
                    {
                        this.shipment.AddPickedUntracked(((IceBin)container).Content);
                    }
                }
            }

            //Explicitly reset adding container state
            this.shipment.ItemCollection.ResetAssignment(); 
        }


        /// <summary>
        /// Adds a container of a QuantityCacheItem as extraload object to the deliverable or node.
        /// </summary>
        public override void AddContainerAsExtraload()
        {
            // Availability is checked before adding; the check runs first so that AddContainer
            // only runs after it returns.
            this.babelSession.CheckAvailability(this.shipment.ItemCollection.ChangedItems.Values);
            this.AddContainer();
        }
       
        /// <summary>
        /// Removes a container of a QuantityCacheItem to a given shipment and decrements the picked quantity of that item.
        /// </summary>
        public override void RemovePickedContainer()
        {
            // A pallet is removed together with each of its cylinders, matching how
            // ContainerIsAlreadyPicked treats them.
            if (this.pallet != null)
            {
                this.shipment.RemovePickedContainer(this.pallet);
                foreach (Cylinder cylinder in this.pallet.Cylinder)
                {
                    this.shipment.RemovePickedContainer(cylinder);
                }
            }
            else
            {
                this.shipment.RemovePickedContainer(this.container);
                // A full ice bin books its content back as a negative untracked
                // quantity, for example content 5 becomes -5.
                if ((this.container is IceBin) && this.container.IsFull)
                {
                    IUntracked untracked = new MassProduct(((IceBin)this.container).Content.Product,
                    ((IceBin)this.container).Content.BatchNumber);

                    untracked.Quantity = -((IceBin)this.container).Content.Quantity;
                    this.shipment.AddPickedUntracked(untracked);
                }
            }
        }

        /// <summary>
        /// This will show a dialog asking whether the container or the deliverable should be picked
        /// </summary>
        public override BabelDialogResult ShowNotNeededDialog()
        {
            return base.ShowNotNeededDialog(this.extraload);
        }

        public override BabelDialogResult ShowNotNeededInformation()
        {
            return base.ShowNotNeededInformation(this.extraload);
        }

        /// <summary>
        /// Extra load is refused as soon as any full extra load container has a configurable
        /// product; otherwise the base rule decides.
        /// </summary>
        public override bool AllowsContainerAsExtraLoad()
        {
            foreach (IContainer extraLoad in this.extraload)
            {
                if (extraLoad.IsFull && extraLoad.FullProduct.IsConfigurable)
                {
                    return false;
                }
            }

            return base.AllowsContainerAsExtraLoad();
        }

        #endregion
        #region Protected methods
        public override IWorkflowController ProcessPallet(IContainerAction containerAction)
        {
            // With PICK_PALLET_NO_DIALOG active, an empty pallet or a pallet with nothing already
            // picked is taken whole without asking.
            if (container is Pallet)
            {
                if (babelSession.User.ParameterActive("PICK_PALLET_NO_DIALOG"))
                {
                    if (((Pallet)container).Cylinder.Count == 0 || !ContainerIsAlreadyPicked())
                    {
                        babelSession.PalletProcessingMode = PalletDialogResult.TakePallet;                        
                    }
                }
            }
            return base.ProcessPallet(containerAction);
        }
        #endregion
    }
}
