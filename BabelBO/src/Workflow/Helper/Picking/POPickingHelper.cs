/*
 * Handles picking for a purchase order: a scanned container, or a pallet with its cylinders, is
 * matched to order items, checked and then booked onto them. ContainerNeeded must run first. It
 * collects the containers, decides whether cross-company containers locked for this order keep
 * their own batch data, and builds the container-to-item mapping that AddContainer,
 * AddContainerAsExtraload, AllowsContainerAsExtraLoad and both not-needed dialogs read. Ice bin
 * content is booked separately as untracked mass product through PurchaseOrderFactory. User
 * parameters and transaction rights switch checks on, and ActionAbortedException ends any action
 * the user cancels or that cannot proceed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;
using Vallalor.Babel.Workflow.Helper.PO;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Helper.Picking
{
	public class POPickingHelper : APickingHelper
	{
        /// <summary>
        /// Backing store for Deliverable; the setter keeps only PurchaseOrder values.
        /// </summary>
        private PurchaseOrder purchaseOrder;
        private Session.BabelSession services = Session.BabelSession.Instance;
        /// <summary>
        /// Result of the last ContainerNeeded call; it is null until that call has run, and the
        /// methods that read it rely on this.
        /// </summary>
        private ContainerItemMapping containerItemMapping;
        /// <summary>
        /// Set by CheckUseContainersAsIs for cross-company orders whose containers are all locked
        /// for this order. It makes mapping skip the selected item and copies container batch data
        /// onto items and ice bin content.
        /// </summary>
        private bool useContainerAsIs;
        /// <summary>
        /// The scanned container, or the pallet followed by its cylinders; rebuilt on every
        /// ContainerNeeded call.
        /// </summary>
        private List<IContainer> containers = new List<IContainer>();

		internal POPickingHelper(IDeliverable deliverable, IContainer container) : base(deliverable, container){}

        /// <summary>
        /// Delivery
        /// </summary>
        public override IDeliverable Deliverable
        {
            get
            {
                return purchaseOrder;
            }
            set
            {
                // A value that is not a PurchaseOrder leaves purchaseOrder null, because as yields
                // null on a type mismatch.
                purchaseOrder = value as PurchaseOrder;
            }
        }

        /// <summary>
        /// Maps the scanned containers against the selected item only. Containers of the selected
        /// product's container type fill the item's open quantity in list order. For example, with
        /// 3 ordered and 2 actual, the first fits (2+0&lt;3) and the next becomes extra load (2+1
        /// is not below 3). For a cylinder-type product, a pallet is instead matched by its empty
        /// material number to any item with open quantity. Containers that match neither rule stay
        /// out of the mapping.
        /// </summary>
        private ContainerItemMapping MapContainerList2SelectedItem()
        {
            ContainerItemMapping mapping = new ContainerItemMapping();
            ContainerType containerType = purchaseOrder.SelectedItem.Product.TypeOfContainer;
            PurchaseOrderItem poi = purchaseOrder.SelectedItem;
            // Counts the containers mapped in this call, since they are not booked onto the item
            // until AddMappedContainer.
            int scannedContainers = 0;

            foreach (IContainer con in containers)
            {
                if (con.TypeOfContainer.Equals(containerType))
                {
                    if (poi.QuantityActual + scannedContainers < poi.QuantityOrdered)
                    {
                        mapping.Add(con, poi);
                        scannedContainers++;
                    }
                    else
                    {
                        mapping.AddExtraLoad(con);
                    }
                    // Runs for extra load as well, so the product and ownership checks can still
                    // abort the action.
                    SetContainerProduct(con, poi);

					if (container is IceBin && (container as IceBin).IsFull && (container as IceBin).Content != null)
					{
						MapIcebinContent(con as IceBin);
					}
                }
				else if(containerType.Equals(ContainerType.Cylinder) && con is Pallet)
				{
					bool mapped = false;
					foreach(PurchaseOrderItem item in purchaseOrder.Items)
					{
						if(item.MatNr.Equals(con.MatNrEmpty) && item.QuantityActual < item.QuantityOrdered)
						{
							mapping.Add(con, item);
							SetContainerProduct(con, item);
							mapped = true;
							break;
						}
					}
					// No item with this pallet's empty material number has open quantity, so the
					// pallet becomes extra load without an item.
					if(!mapped)
					{
						mapping.AddExtraLoad(con);
						SetContainerProduct(con, null);	
					}
				}
            }

            return mapping;
        }

        /// <summary>
        /// Builds the mapping for all scanned containers. Unless containers are used as-is, a
        /// selected item whose product is not ice bin content hands the work to
        /// MapContainerList2SelectedItem. With no selection and TOLLMA_MANDATORY_ITEM_SELECT
        /// active, the action aborts. Otherwise each container is offered to every item with open
        /// quantity whose material number matches it.
        /// </summary>
        private ContainerItemMapping MapContainerList2Items()
        {
            ContainerItemMapping mapping = new ContainerItemMapping();
            Hashtable quantityBooked = new Hashtable();
            if (!useContainerAsIs)
            {
                if (purchaseOrder.SelectedItem != null)
                {
                    if (!purchaseOrder.SelectedItem.Product.IsIceBinContent)
                    {
                        mapping = MapContainerList2SelectedItem();
                        return mapping;
                    }
                }
                else if (services.User.ParameterActive("TOLLMA_MANDATORY_ITEM_SELECT"))
                {
                    BabelAppContext.BabelContext.Dialog.Show(
                        string.Format(manager.GetString("TOLLMA_ITEM_NOT_UNIQUE"),
                                      container.Barcode));
                    throw new ActionAbortedException();
                }
            }
                
            // A working copy of each item's booked quantity, raised as containers are mapped here
            // so later containers in the same scan see less open quantity. For example, with 2
            // ordered and 1 actual, the first match raises the count to 2 and a second container
            // finds no candidate.
            foreach (PurchaseOrderItem item in Deliverable.Items)
            {
                quantityBooked.Add(item, item.QuantityActual);
            }

            bool match;
            PurchaseOrderItem choosenPOI;
            Hashtable mappedQuantities;
            List<IMultipleChoiceItem> pois;
            foreach (IContainer con in containers)
            {
                match = false;
                mappedQuantities = new Hashtable();
                choosenPOI = null;
                pois = new List<IMultipleChoiceItem>();
                foreach (DictionaryEntry entry in quantityBooked)
                {
                    choosenPOI = entry.Key as PurchaseOrderItem;
                    // Items expecting full containers compare against the container's full
                    // material number; all others compare against its empty one.
                    if (choosenPOI.MatNr.Equals(choosenPOI.ContainerStatus.Equals(AContainer.Full) ? con.MatNrFull : con.MatNrEmpty))
                    {
                        decimal quantity = (decimal) entry.Value;

                        if (quantity < choosenPOI.QuantityOrdered)
                        {
                            pois.Add(choosenPOI);
                        }
                    }
                }
                
                // With several candidates, the user picks from a sorted list with the first
                // preselected, and cancelling aborts the whole action.
                if (pois.Count > 1)
                {
                    pois.Sort(new MultipleChoiceItemSortAscending());

                    IMultipleChoiceItem item = BabelAppContext.BabelContext.MultipleChoiceDialog.Show(string.Empty,
                                                                                        string.Format(
                                                                                            manager.GetString(
                                                                                                "TOLLMA_ITEM_NOT_UNIQUE"),
                                                                                            con.Barcode), pois,
                                                                                        pois[0], true);

                    if(item == null)
                    {
                        throw new ActionAbortedException();
                    }
                    else
                    {
                        choosenPOI = item as PurchaseOrderItem;
                        if (choosenPOI != null)
                        {
                            match = true;
                        }
                    }
                }
                else if (pois.Count == 1)
                {
                    // A single candidate is taken without asking.
                    choosenPOI = pois[0] as PurchaseOrderItem;
                    match = true;
                }

				if (container is IceBin && (container as IceBin).IsFull && (container as IceBin).Content != null)
				{
					MapIcebinContent(con as IceBin);
				}

                // A matched container raises the working count and is mapped; without a candidate
                // it becomes extra load with no item for the product checks.
                if (match)
                {
                    decimal bookedQuantity = (decimal) quantityBooked[choosenPOI];
                    bookedQuantity++;
                    quantityBooked[choosenPOI] = bookedQuantity;

                    mapping.Add(con, choosenPOI);
                    match = true;
                    SetContainerProduct(con, choosenPOI);

                }
                else
                {
                    mapping.AddExtraLoad(con);
                    SetContainerProduct(con, null);
                }
                
            }

            return mapping;
        }

        /// <summary>
        /// maps containers to items in accordance to the map decisions by the user
        /// </summary>
        /// <param name="mapping"></param>
        public override void AddMappedContainer(ContainerItemMapping mapping)
        {
            IContainer container;
            IPickable pickable;
            foreach (DictionaryEntry entry in mapping.Mapping)
            {
                container = entry.Key as IContainer;
                pickable = entry.Value as IPickable;
                // Containers used as-is pass their batch number and best-before date to the item
                // before it takes them.
                if(useContainerAsIs && container is IBatchable)
                {
                    (pickable as PurchaseOrderItem).Charge = (container as IBatchable).BatchNumber;
                    (pickable as PurchaseOrderItem).ExpireDate = (container as IBatchable).BestBeforeDate;
                }
                pickable.AddPickedContainer(container);
              
				// Ice bin content marked by MapIcebinContent is booked separately as untracked
				// mass product.
				if(container is IceBin && (container as IceBin).ContentMapped)
				{
					AddMappedIcebinContent(container as IceBin);
				}
            }
        }

        /// <summary>
        /// True only when every extra-load container is a pallet or an ice bin; an empty extra load
        /// also gives true.
        /// </summary>
        public override bool AllowsContainerAsExtraLoad()
        {
            foreach (IContainer container in containerItemMapping.ExtraLoad)
            {
                if (!(container.ContainerType.Equals(AContainer.ContainerTypePallet) || container.ContainerType.Equals(AContainer.ContainerTypeIceBin)))
                    return false;
            }
            return true;
        }

        public override bool ContainerNeeded()
        {
            // Rebuilt from the current pallet or container on each call, so containers from
            // earlier scans do not carry over.
            containers = new List<IContainer>();
            if (pallet != null)
            {
                containers.Add(pallet);
                foreach (Cylinder cyl in pallet.Cylinder)
                {
                    containers.Add(cyl);
                }
            }
            else
            {
                containers.Add(container);
            }

            // Must run before mapping, because useContainerAsIs decides whether the selected item
            // is used.
            CheckUseContainersAsIs();
            containerItemMapping = MapContainerList2Items();
            // True means every container found an item; any extra load returns false.
            return !containerItemMapping.HasExtraLoad;
        }

        public override void AddContainer()
        {
            AddMappedContainer(containerItemMapping);
        }

        /// <summary>
        /// Books the mapped containers first. Each unmapped one then goes to the first item with
        /// its full material number, or to a new item made by PurchaseOrderItemCreator when none
        /// exists.
        /// </summary>
        public override void AddContainerAsExtraload()
        {
            AddMappedContainer(containerItemMapping);
            PurchaseOrderItem item;
            PurchaseOrderItemCreator ic;
            foreach (IContainer con in containers)
            {
                if (!containerItemMapping.Mapping.Contains(con))
                {
                    item = GetFirstItem(con.MatNrFull);
                    if (item != null)
                    {
                        item.AddPickedContainer(con);
                    }
                    else
                    {
                        ic = new PurchaseOrderItemCreator(purchaseOrder);
                        ic.CreatePurchaseOrderItem(con);

                    }                
                }
                if (container is IceBin && (container as IceBin).ContentMapped)
                {
                    AddMappedIcebinContent(container as IceBin);
                }
            }
            
        }

        public override BabelDialogResult ShowNotNeededInformation()
        {
            // Because && binds tighter than ||, this reads as (product-change parameter and master
            // data right) or (configurable full product and configurable order items). In that
            // case, if the scanned container is the only extra load, ContainerNotNeededException
            // replaces the information dialog.
            if(services.User.ParameterActive("ALLOW_PRODUCT_CHANGE_PO") && services.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance) || (Container.FullProduct.IsConfigurable && purchaseOrder.HasConfigurablePos()))
            {
                if(containerItemMapping.ExtraLoad.Count == 1 && Container.Equals(containerItemMapping.ExtraLoad[0]))
                {
                    throw new ContainerNotNeededException();
                }
            }

            // Joins the extra-load barcodes with a comma and a space, so barcodes A and B become
            // A, B.
            string barcodes = string.Empty;
            foreach(IContainer container in containerItemMapping.ExtraLoad)
            {
                if(barcodes == string.Empty)
                {
                    barcodes = container.Barcode;
                }
                else
                {
                    barcodes = barcodes + ", " + container.Barcode;
                }
            }

            return BabelAppContext.BabelContext.Dialog.Show(string.Format(manager.GetString("INFO_CONTAINER_NOT_NECESSARY"), barcodes, Deliverable.Number), string.Empty);
        }

        /// <summary>
        /// Returns the first item with the given material number, or null when none has it.
        /// </summary>
        private PurchaseOrderItem GetFirstItem(string matNr)
        {
            foreach (PurchaseOrderItem item in Deliverable.Items)
            {
                if (item.MatNr.Equals(matNr))
                    return item;
            }
            return null;
        }
        
        /// <summary>
        /// Undoes picking of the scanned pallet with its cylinders, or of the single container, on
        /// every item. A full ice bin also has its content booked again with negated quantity.
        /// Items left with nothing ordered and nothing picked are then removed, and the selection
        /// is cleared if it pointed to one of them.
        /// </summary>
        public override void RemovePickedContainer()
        {
            List<PurchaseOrderItem> itemsToDelete = new List<PurchaseOrderItem>();
            foreach(PurchaseOrderItem item in (Deliverable as PurchaseOrder).Items)
            {
                if (pallet != null)
                {
                        if (item.ContainerIsAlreadyPicked(pallet))
                        {
                            item.RemovePickedContainer(pallet);
                        }
                        foreach(Cylinder cyl in pallet.Cylinder)
                        {
                            if (item.ContainerIsAlreadyPicked(cyl))
                            {
                                item.RemovePickedContainer(cyl);
                            }
                        }
                }
                else
                {
                    if(item.ContainerIsAlreadyPicked(container))
                    {
                        if(container is IceBin)
                        {
                            foreach(IContainer con in item.PickedContainer)
                            {
                                if(con.Equals(container) && (con as IceBin).IsFull)
                                {
                                    MassProduct content = (con as IceBin).Content;
                                    // The quantity sign is flipped before booking, so the content
                                    // is booked as a negative amount.
                                    content.Quantity = -content.Quantity;
                                    PurchaseOrderFactory.GetInstance(purchaseOrder, content).AddUntracked();
                                }
                            }
                        }
                        item.RemovePickedContainer(container);
                    }
                }

                // Collected rather than removed here, so Items is not changed while it is being
                // enumerated.
                if (item.QuantityOrdered == 0 && item.PickedContainerCount == 0)
                {
                    itemsToDelete.Add(item);
                }
            }

            foreach(PurchaseOrderItem item in itemsToDelete)
            {
                Deliverable.Items.Remove(item);
                if (item.Equals(purchaseOrder.SelectedItem))
                {
                    purchaseOrder.SelectedItem = null;
                }
            }
        }

		/// <summary>
		/// Brings the scanned container's full or empty state in line with status. For
		/// cross-company orders, only an ice bin not locked for this order is checked further. For
		/// an empty ice bin, the selected item's ice bin product is preferred; only without it are
		/// all items' distinct ice bin products collected. If exactly one product is found, or the
		/// user picks one, IcebinScanned4PoException carries the ice bin and a new MassProduct of
		/// that product; otherwise the ice bin is set empty.
		/// </summary>
		public override void CheckContainerState(string status)
		{
			if(purchaseOrder.IsCrossCompany)
			{
				if (!(container is IceBin) || CheckContainerLocked4PO(container))
				{
					return;
				}
			}

			if (container is IceBin)
			{
				IceBin icebin = container as IceBin;
				if (icebin.IsEmpty)
				{
					List<IMultipleChoiceItem> productList = new List<IMultipleChoiceItem>();
					PurchaseOrderItem item = purchaseOrder.SelectedItem;
					if (item != null && item.Product.IsIceBinContent)
					{
						productList.Add(item.Product);
					}

					if (productList.Count == 0)
					{
						foreach (PurchaseOrderItem tmpItem in purchaseOrder.Items)
						{
							if (tmpItem.Product.IsIceBinContent && !productList.Contains(tmpItem.Product)) productList.Add(tmpItem.Product);
						}
					}

					if (productList.Count == 0)
					{
						icebin.SetEmpty();
						return;
					}

					if (productList.Count == 1)
					{
						throw new IcebinScanned4PoException(icebin, new MassProduct(productList[0] as Product));
					}

					productList.Sort(new MultipleChoiceItemSortAscending());
					IMultipleChoiceItem selectedProduct = BabelAppContext.BabelContext.MultipleChoiceDialog.Show(string.Empty,
																		string.Format(manager.GetString("DIALOG_SELECT_ICEBIN_CONTENT"),
																					  icebin.Barcode), productList,
																		productList[0], true);

					if (selectedProduct != null)
					{
						throw new IcebinScanned4PoException(icebin, new MassProduct(selectedProduct as Product));
					}

					icebin.SetEmpty();
					return;
				}
				// A non-empty ice bin with no positive amount is reset to empty.
				if(icebin.ActualAmount <= 0)
				{
					icebin.SetEmpty();
				}
				return;
			}
			
			// With a pallet, its cylinders are checked one by one instead of the pallet itself.
			if (Pallet != null) 
			{
				CheckPalletisedContainerState(status);
				return;
			}

			// Pallets themselves are never toggled here.
			if (!container.ContainerType.Equals(AContainer.ContainerTypePallet) && !container.Status.Equals(status))
			{
				ChangeContainerState(container);
			}
		}

        /// <summary>
        /// Toggles the container between full and empty after checking AllowsContainerStateChange;
        /// a disallowed change shows an error and aborts. The batch number and best-before date are
        /// cleared on the change, and the container is saved through the session.
        /// </summary>
        private void ChangeContainerState(IContainer container)
        {
            if (!container.AllowsContainerStateChange())
            {
                BabelAppContext.BabelContext.Dialog.Show(
                    string.Format(manager.GetString("ERROR_WRONG_CONTAINER_STATE"), manager.GetString("FULL"),
                                  manager.GetString("EMPTY")));
                throw new ActionAbortedException();
            }
            container.IsFull = !container.IsFull;
            IBatchable batchable = container as IBatchable;
            if (batchable != null)
            {
            	batchable.BatchNumber = string.Empty;
            	batchable.BestBeforeDate = string.Empty;
            }
            services.UpdateContainer(container, true);
        }

        /// <summary>
        /// Toggles each cylinder on the pallet whose status differs from status; a pallet without a
        /// cylinder list is left alone.
        /// </summary>
        public override void CheckPalletisedContainerState(string status)
        {
			if(Pallet.Cylinder == null)
			{
				return;
			}
			Cylinder[] cylinders = Pallet.Cylinder.ToArray();
			for (int i = 0; i< cylinders.Length; i++)
			{
				if (!cylinders[i].Status.Equals(status))
				{
					ChangeContainerState(cylinders[i]);
				}
            }
        }

        /// <summary>
        /// Lists the extra-load barcodes as ShowNotNeededInformation does, but asks a yes/no
        /// question and returns the answer.
        /// </summary>
        public override BabelDialogResult ShowNotNeededDialog()
        {
            string barcodes = string.Empty;
            foreach(IContainer container in containerItemMapping.ExtraLoad)
            {
                if(barcodes == string.Empty)
                {
                    barcodes = container.Barcode;
                }
                else
                {
                    barcodes = barcodes + ", " + container.Barcode;
                }
            }
            return BabelAppContext.BabelContext.Dialog.Show(string.Format(manager.GetString("QUESTION_CONTAINER_NOT_NECESSARY"), barcodes, Deliverable.Number), String.Empty, BabelMessageBoxButtons.YesNo);
        }

        /// <summary>
        /// Builds a PalletDialogButtons bit mask. A scanned cylinder offers TakeContainerOut and
        /// its own pallet is examined; otherwise the scanned pallet offers TakePallet. A pallet
        /// carrying cylinders adds BreakPallet, and an unpicked pallet adds Palletise for users
        /// with the Palletisation right. A mask of TakePallet alone becomes None, so an already
        /// picked pallet without cylinders yields None, while TakePallet plus Palletise is kept.
        /// </summary>
        public override byte PalletDialogButtons2Display
        {
            get
            {
                Pallet querriedPallet = container as Pallet;
                byte bitMask = PalletDialogButtons.None;
                if (container is Cylinder)
                {
                    bitMask |= PalletDialogButtons.TakeContainerOut;
                    querriedPallet = (container as Cylinder).Pallet;
                }
                else
                {
                     bitMask = PalletDialogButtons.TakePallet;
                }

                if (querriedPallet.Cylinder.Count > 0)
                {
                    // With ALERT_CONTAINERSTATE active on an order that is not cross-company, one
                    // warning is shown if any cylinder is full, and the loop stops after the
                    // first.
                    if (services.User.ParameterActive("ALERT_CONTAINERSTATE") && ! purchaseOrder.IsCrossCompany)
                    {
						foreach (Cylinder cyl in querriedPallet.Cylinder)
						{
							if (cyl.IsFull)
							{
								BabelAppContext.BabelContext.Dialog.Show(
									string.Format(manager.GetString("WARNING_WRONG_CONTAINER_STATE_IN_PALLET"),
												  manager.GetString("FULL")), manager.GetString("SCANNED_PALLET"));

								break;
							}
						}
					}
                    bitMask |= PalletDialogButtons.BreakPallet;
                }

                if (!PalletIsAlreadyPicked() && services.User.Credentials.IsValidTransaction(Transactions.Palletisation))
                {
                    bitMask |= PalletDialogButtons.Palletise;
                }

                return (bitMask == PalletDialogButtons.TakePallet) ? PalletDialogButtons.None : bitMask;
            }
        }

        /// <summary>
        /// Besides the base check, TOLLMA_CHECK_LAST_MVT makes a container whose last movement is a
        /// receipt throw ContainerAlreadyBookedException with that movement's order number. With
        /// the parameter value A, any receipt counts; with other values, only a receipt for this
        /// order counts. The pallet and each of its cylinders are checked, or else the single
        /// container.
        /// </summary>
        public override bool ContainerIsAlreadyPicked()
        {
            bool isAlreadyPicked = base.ContainerIsAlreadyPicked();

            if(isAlreadyPicked)
                return true;

            if(services.User.ParameterActive("TOLLMA_CHECK_LAST_MVT"))
            {
                bool receiveMovement = services.User.GetParameterValue("TOLLMA_CHECK_LAST_MVT").Equals("A");

                if(pallet != null)
                {
                    if(ContainerIsAlreadyBooked(pallet, receiveMovement))
                    {
                       throw new ContainerAlreadyBookedException(pallet.Barcode, pallet.LastMovement.OrderNumber);
                    }
                    foreach(Cylinder cyl in pallet.Cylinder)
                    {
                        if(ContainerIsAlreadyBooked(cyl, receiveMovement))
                        {
                            throw new ContainerAlreadyBookedException(cyl.Barcode, cyl.LastMovement.OrderNumber);
                        }
                    }
                }
                else
                {
                    if(ContainerIsAlreadyBooked(Container, receiveMovement))
                    {
                        throw new ContainerAlreadyBookedException(Container.Barcode, Container.LastMovement.OrderNumber);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Only the base check, without the last-movement check and its exceptions; the Palletise
        /// button uses it.
        /// </summary>
        public bool PalletIsAlreadyPicked()
        {
            return base.ContainerIsAlreadyPicked();
        }
     
        /// <summary>
        /// True for a receive movement when either any receipt counts or the receipt's order number
        /// equals this order's number.
        /// </summary>
        private bool ContainerIsAlreadyBooked(IContainer container, bool checkReceiveMovementOnly)
        {
            if(container.LastMovement.IsReceiveMovement)
            {
                if(checkReceiveMovementOnly || container.LastMovement.OrderNumber.Equals(Deliverable.Number))
                {
                    return true;
                }
            }

            return false;  
        }

        /// <summary>
        /// Marks the ice bin content for booking when the untracked helper reports it as needed;
        /// otherwise shows the helper's information and aborts.
        /// </summary>
        private void MapIcebinContent(IceBin icebin)
        {
            IUntrackedHelper helper = PurchaseOrderFactory.GetInstance(Deliverable, icebin.Content);
            if(helper.UntrackedNeeded())
            {
                icebin.ContentMapped = true;
            }
            else
            {
                helper.ShowNotNeededInformation();
                throw new ActionAbortedException();
            }
        }

		/// <summary>
		/// Books a clone of the ice bin content, so the batch data set here does not change the ice
		/// bin's own content object. Containers used as-is pass on their batch number and
		/// best-before date.
		/// </summary>
		private void AddMappedIcebinContent(IceBin icebin)
		{
			MassProduct mp = (MassProduct)icebin.Content.Clone();
			if(useContainerAsIs)
			{
				mp.BatchNumber = icebin.BatchNumber;
				mp.BestBeforeDate = icebin.BestBeforeDate;
			}
			PurchaseOrderFactory.GetInstance(purchaseOrder, mp).AddUntracked();
		}

        /// <summary>
        /// Accepts any container when no item is selected. Otherwise a non-pallet must match the
        /// product's container type, and a pallet fits a cylinder-type product, or a pallet-type
        /// product only while it carries no cylinders. On a mismatch, a dialog names the scanned
        /// type and the expected one, which is Cylinder for a loaded pallet.
        /// </summary>
        public override bool IsCorrectContainerType()
        {
            PurchaseOrderItem poi = purchaseOrder.SelectedItem;
            if (poi == null || 
				(!(container is Pallet) && poi.Product.TypeOfContainer.Equals(container.TypeOfContainer) || 
                (container is Pallet && 
				(poi.Product.TypeOfContainer.Equals(ContainerType.Cylinder) 
					|| ((container as Pallet).Cylinder.Count == 0 && poi.Product.TypeOfContainer.Equals(ContainerType.Pallet))))))
                return true;

            BabelAppContext.BabelContext.Dialog.Show(
                string.Format(manager.GetString("WRONG_CONTAINERTYPE_SCANNED"),
                StringUtil.GetContainerTypeString(container.TypeOfContainer), StringUtil.GetContainerTypeString(container is Pallet && (container as Pallet).Cylinder.Count > 0? ContainerType.Cylinder : poi.Product.TypeOfContainer)), container.Barcode);

            return false;
        }

        /// <summary>
        /// With an item, FindProductMapping is called with the item's product number and the
        /// container. If the container then has a configurable full product but an empty
        /// empty-material number, the empty product from before the call is put back. A missing
        /// full or empty product aborts.
        /// </summary>
        public void SetContainerProduct(IContainer cont, PurchaseOrderItem item)
        {
            if (item != null)
            {
                Product matNrEmpty = cont.EmptyProduct;
                Product matNrFull = cont.FullProduct;

                ProductUtil.Instance.FindProductMapping(item.Product.ProductNumber, cont);
                if(cont.FullProduct != null && cont.FullProduct.IsConfigurable && string.Empty.Equals(cont.MatNrEmpty))
                {
                    cont.EmptyProduct = matNrEmpty;
                }
            }

            if(cont.FullProduct == null || cont.EmptyProduct == null)
            {
                BabelAppContext.BabelContext.Dialog.Show(manager.GetString("ERROR_SELECT_PRODUCT"), container.Barcode);
                throw new ActionAbortedException();
            }

            string ownershipsAllowed;
            // On an ownership mismatch, ALERT_OWNERSHIP_MISMATCH decides the outcome. An empty
            // value shows nothing, any other value shows the error chosen by IsCustomerOwned, and
            // X also aborts.
            if (cont.IsOwnershipMismatch(cont.FullProduct))
            {
                ownershipsAllowed = services.User.GetParameterValue("ALERT_OWNERSHIP_MISMATCH");
                if (!ownershipsAllowed.Equals(string.Empty))
                {
                    BabelAppContext.BabelContext.Dialog.Show(
                        cont.IsCustomerOwned
                            ? manager.GetString("ERROR_OWNERSHIP_CUSTOMER")
                            : manager.GetString("ERROR_OWNERSHIP_MESSER"), cont.Barcode);
                    if (ownershipsAllowed.Equals("X"))
                        throw new ActionAbortedException();
                }
            }
        }

        /// <summary>
        /// Derives a manufacturing date by subtracting the product's shelf life from the
        /// container's best-before date, in the unit chosen by Iprkz: empty means days, 1 weeks, 2
        /// months and 3 years. Ice bins use their content's product. A container that is not
        /// batchable, a missing best-before date, an unknown unit or any exception gives an empty
        /// string.
        /// </summary>
        private string GetManufDate4BestBeforeDate(IContainer container)
        {
            IBatchable batch = container as IBatchable;
            if(batch == null || batch.BestBeforeDate.Equals(string.Empty)) return string.Empty;

            Product product = (container is IceBin) ? (container as IceBin).Content.Product : container.FullProduct;

            int bestBefore;
            DateTime bestBeforeDate;
          
            string result;

            try
            {
                bestBefore = (int)product.BestBefore;
                bestBeforeDate = StringUtil.ConvertString2DateTime(batch.BestBeforeDate);
                switch(product.Iprkz)
                {
                    case "" : result = StringUtil.GetSapInternalDateString(bestBeforeDate.Subtract(new TimeSpan(bestBefore, 0, 0, 0)));
                        break;
                    case "1": result = StringUtil.GetSapInternalDateString(bestBeforeDate.Subtract(new TimeSpan(7*bestBefore, 0, 0, 0)));
                        break;
                    case "2":
                        // Splits the months into years and months. If the best-before month is not
                        // after the months to subtract, one more year is taken and months goes
                        // negative to wrap. For example, month 2 minus 14 gives years 1 and months
                        // 2, then years 2 and months -10, which lands in month 12 two years
                        // earlier.
                        int years = bestBefore/12;
                        int months = bestBefore%12;
                        if (bestBeforeDate.Month <= months)
                        {
                            years++;
                            months -= 12;
                        }
                        // The day is capped at the target month's length, so day 31 becomes 30 in
                        // a 30-day month.
                        result = StringUtil.GetSapInternalDateString(new DateTime(bestBeforeDate.Year - years, bestBeforeDate.Month - months, Math.Min(bestBeforeDate.Day, DateTime.DaysInMonth(bestBeforeDate.Year - years, bestBeforeDate.Month - months))));
                        break;
                    case "3":
                        try
                        {
                            result = StringUtil.GetSapInternalDateString(new DateTime(bestBeforeDate.Year - bestBefore, bestBeforeDate.Month, bestBeforeDate.Day));
                        }
                        catch(  System.ArgumentException)
                        {
                            // 29 February minus whole years can land in a non-leap year, which
                            // throws; the 28th is used instead, and break leaves the switch.
                            if (bestBeforeDate.Month == 2 && bestBeforeDate.Day == 29)
                            {
                                result = StringUtil.GetSapInternalDateString(new DateTime(bestBeforeDate.Year - bestBefore, bestBeforeDate.Month, 28));
                                break;
                            }
                            result = string.Empty;
                        }
                        break;
                    default : result = string.Empty;
                        break;
                }

            }
            catch(Exception)
            {
                log.Debug("POPickingHelper: Invalid manufacturing date. Best before date: " + batch.BestBeforeDate + " shelf life: " + product.BestBefore + " sign: " + product.Iprkz);
                result = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Only cross-company orders can use containers as-is, and only when every container is
        /// locked for this order. With TOLLMA_ENTER_PRODUCTION_DATE, each full, batchable container
        /// of a batch-managed product has its best-before date replaced by the derived
        /// manufacturing date, which is also copied to ice bin content. An empty result stops
        /// without setting the flag.
        /// </summary>
        private void CheckUseContainersAsIs()
        {
            bool enterProdDate = services.User.ParameterActive("TOLLMA_ENTER_PRODUCTION_DATE");
            if(purchaseOrder.IsCrossCompany)
            {
                foreach(IContainer container in containers)
                {
                    if(!CheckContainerLocked4PO(container))
                    {
                        return;
                    }

                    if(enterProdDate && container.IsFull && container is IBatchable && container.FullProduct.IsBatchManaged)
                    {
                        (container as IBatchable).BestBeforeDate = GetManufDate4BestBeforeDate(container);
                        if((container as IBatchable).BestBeforeDate.Equals(string.Empty))
                        {
                            return;
                        }
                        if (container is IceBin)
                        {
                            (container as IceBin).Content.BestBeforeDate = (container as IceBin).BestBeforeDate;
                        }
                    }
                }

                useContainerAsIs = true;
            }
        }

        private bool CheckContainerLocked4PO(IContainer container)
        {
            // Locked for this order means lock type 03 and a lock number equal to the order
            // number.
            return container.LockType.Equals("03") && container.LockNumber.Equals(purchaseOrder.Number);
        }
    }
}
