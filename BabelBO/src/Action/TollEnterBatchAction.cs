/*
 * Asks for the batch and a best-before or production date for one purchase order item of the
 * scanned PurchaseOrder. Perform picks that item: the order's selected item if set, otherwise one
 * matched to the scanned container, its pallet's cylinders, or the scanned untracked product.
 * OkClicked stores the batch and the date in SAP internal form on the item and copies them to the
 * scanned container, the matching pallet cylinders, or the untracked item and ice bin. It then
 * removes the item from IncompleteItems. The flags containerScanned and icebinScanned, set in
 * Perform, steer which branch OkClicked takes. CancelClicked undoes the picking of every
 * incomplete item and clears the scan state in the session.
 */
namespace Vallalor.Babel.Action {
	using Vallalor.Babel.BO;
	using Cylinder = Vallalor.Babel.BO.Cylinder;
	using IContainer = Vallalor.Babel.BO.IContainer;
	using Pallet = Vallalor.Babel.BO.Pallet;
	using Vallalor.Babel.Dialog;
	using Vallalor.Babel.Exceptions;
	using Vallalor.Babel.Navigation;
	using Session = Vallalor.Babel.Session;
	using StringUtil = Vallalor.Babel.Util.StringUtil;
	using Vallalor.Babel.View;
	using Vallalor.Babel.BabelAppContext;

	using System;

	public class TollEnterBatchAction : AContainerAction {
		private ITollEnterBatchView view;
		private PurchaseOrderItem purchaseOrderItem;
		private bool containerScanned = false;
		private bool icebinScanned = false;

		public override void Navigate(string nextView) {
			BabelAppContext.BabelContext.Navigator.Call(nextView);
		}

		public override void Perform(IBabelView view) {
			this.view = view as ITollEnterBatchView;
			// Assumes the scanned deliverable is a PurchaseOrder; other types give null here.
			PurchaseOrder order = session.ScannedDeliverable as PurchaseOrder;
			bool steppedBack = false;
			// The view is left at once only when there is nothing to attach a batch to: no
			// incomplete items or no container, and also no untracked item and no selected item.
			if (order.IncompleteItems.Count == 0 || session.ScannedContainer == null)
			{
				if (session.ScannedUntracked == null && order.SelectedItem == null)
				{
					BabelAppContext.BabelContext.Navigator.HistoryStepBack();
					steppedBack = true;
					return;
				}
			}
			if (!steppedBack)
			{
				containerScanned = session.ScannedContainer != null;
				// An ice bin counts as a scanned container, but the second flag sends it down the
				// untracked path both here and in OkClicked.
				icebinScanned = session.ScannedContainer != null && session.ScannedContainer is IceBin;

			    // An item already selected on the order takes precedence over any matching below.
			    if (order.SelectedItem != null)
			    {
			        purchaseOrderItem = order.SelectedItem;
			    }
			    else
	            {
	                purchaseOrderItem = null;
	                Pallet pallet = null;
	                if (containerScanned && (icebinScanned == false))
	                {
	                    foreach (PurchaseOrderItem item in order.IncompleteItems)
	                    {
	                        // The pallet is either the scanned container itself or the pallet
	                        // holding the scanned cylinder.
	                        if (session.ScannedContainer is Pallet)
	                            pallet = session.ScannedContainer as Pallet;
	                        else if (session.ScannedContainer is Cylinder && (session.ScannedContainer as Cylinder).Pallet != null)
	                            pallet = (session.ScannedContainer as Cylinder).Pallet;

	                        if (pallet != null)
	                        {
	                            foreach (Cylinder cylinder in pallet.Cylinder)
	                            {
	                                // A cylinder matches when its product needs batch or split
	                                // valuation, it has no best-before date yet, and the item is
	                                // for the same product; the first incomplete item with such a
	                                // cylinder wins.
	                                if (cylinder.FullProduct.IsBatchOrSplitValuation &&
	                                    cylinder.BestBeforeDate.Equals(string.Empty) && item.Product.Equals(cylinder.FullProduct))
	                                {
	                                    purchaseOrderItem = item;
	                                    break;
	                                }
	                            }

	                            // With a pallet, the loop either takes this item or moves to the
	                            // next, so the product check below runs only for containers
	                            // without a pallet.
	                            if (purchaseOrderItem == null) continue;
	                            
	                            break;
	                        }
	                        
	                        if (item.Product.Equals(session.ScannedContainer.FullProduct))
	                        {
	                            purchaseOrderItem = item;
	                            break;
	                        }
	                    }
	                }
	                else //containter is an untracked or icebin
	                {
	                    // The untracked path searches all order items, not only incomplete ones,
	                    // by the untracked product.
	                    foreach (PurchaseOrderItem item in order.Items)
	                    {
	                        if (item.Product.Equals(session.ScannedUntracked.Product))
	                        {
	                            purchaseOrderItem = item;
	                            break;
	                        }
	                    }
	                }

	                if (purchaseOrderItem == null)
	                {
	                    // No matching item cancels the whole entry, which also clears the session
	                    // scan state.
	                    CancelClicked();
	                    return;
	                }
	            }
			}

			BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("ENTER_BATCH");
			this.view.BatchLabelText = manager.GetString("BATCH");
			try {
                // The user parameter switches the date field to a production date defaulting to
                // today; otherwise it shows a best-before date derived from the product.
                if (session.User.ParameterActive("TOLLMA_ENTER_PRODUCTION_DATE"))
                {
                    this.view.BestBeforeLabelText = manager.GetString("PRODUCTION_DATE");
                    this.view.InfoLabelText = manager.GetString("ENTER_BATCH_INFO_PRODDATE");
                    this.view.BestBeforeDate = StringUtil.ConvertDate(DateTime.Today);
                }
                else
                {
                    this.view.BestBeforeLabelText = manager.GetString("LABEL_BESTBEFORE");
                    this.view.InfoLabelText = manager.GetString("ENTER_BATCH_INFO");
                    this.view.BestBeforeDate = StringUtil.ConvertDate(purchaseOrderItem.Product.GetBestBeforeDate());
                }

				// An expiry date already stored on the item overrides either default.
				this.view.BestBeforeDate = purchaseOrderItem.ExpireDate.Equals(string.Empty) ? this.view.BestBeforeDate : StringUtil.ConvertDate(purchaseOrderItem.ExpireDate);
			} catch (WrongDateFormatException) {
				// A date that cannot be converted falls back to today.
				this.view.BestBeforeDate = StringUtil.ConvertDate(DateTime.Today);
			}
			this.view.Batch = purchaseOrderItem.Charge;
			this.view.MatNrLabelText = purchaseOrderItem.Product.ProductNumber;
			this.view.MatDescrLabelText = purchaseOrderItem.Product.GetProductDescription().Description;
			this.view.OkButtonText = manager.GetString("OK");
			this.view.CancelButtonText = manager.GetString("CANCEL");
			
			if ( this.view.OkButtonClicked == null ) {
			    this.view.OkButtonClicked += OkClicked;
			    this.view.CancelButtonClicked += CancelClicked;
			}

			BabelAppContext.BabelContext.Navigator.EnterHandler = OkClicked;
			BabelAppContext.BabelContext.Navigator.EscapeHandler = CancelClicked;

			this.view.Show();
			this.view.SetInputFocus();
		}

		/// <summary>
		/// Scans are ignored on this screen.
		/// </summary>
		protected override void BarcodeScanned(string barcode) {}
		
		protected void OkClicked() {
		    bool valuationRequired = false;
            // A blank batch shows a prompt and saves nothing.
            if (view.Batch.Trim().Equals(string.Empty)) 
            {
				BabelAppContext.BabelContext.Dialog.Show(manager.GetString("ENTER_BATCH"));
				return;
			}

			PurchaseOrder order = session.ScannedDeliverable as PurchaseOrder;
			
			// The batch is written before the date is checked, so a rejected date still leaves the
			// new batch on the item.
			purchaseOrderItem.Charge = view.Batch;
			
            try
            {
                // Converts the entered date string to a DateTime and then to the SAP internal date
                // string kept on the item and the containers.
                purchaseOrderItem.ExpireDate = StringUtil.GetSapInternalDateString(StringUtil.ConvertString2DateTime(StringUtil.ConvertDate(view.BestBeforeDate)));;
            }
			catch (WrongDateFormatException wdfe) {
				BabelAppContext.BabelContext.Dialog.Show(manager.GetString("WRONG_DATE_FORMAT")+": "+wdfe.Date);
				AbstractAction.log.Debug("TollEnterBatchAction - OkClicked", wdfe);
				view.SetInputFocus();
				return;
			}

			IContainer iCont;
			if (containerScanned == true && icebinScanned == false)
			{
				iCont = session.ScannedContainer;
				if (iCont is Cylinder)
				{
					// A cylinder on a pallet is replaced by its pallet so the whole pallet is
					// updated below; a loose cylinder gets the values directly.
					if ((iCont as Cylinder).Pallet != null)
					{
						iCont = (iCont as Cylinder).Pallet;
					}
					else
					{
                        (iCont as Cylinder).BestBeforeDate = purchaseOrderItem.ExpireDate;
                        (iCont as Cylinder).BatchNumber = purchaseOrderItem.Charge;
					}
				}
				else if (iCont is Bundle)
				{
                    (iCont as Bundle).BestBeforeDate = purchaseOrderItem.ExpireDate;
                    (iCont as Bundle).BatchNumber = purchaseOrderItem.Charge;
				}

				if (iCont is Pallet)
				{
					// Every cylinder of the item's product gets the batch and date; any
					// batch-valued cylinder still without a date afterwards marks the pallet as
					// needing another entry.
					foreach (Cylinder container in (iCont as Pallet).Cylinder)
					{
						if (container.FullProduct.Equals(purchaseOrderItem.Product))
						{
                            container.BestBeforeDate = purchaseOrderItem.ExpireDate;
                            container.BatchNumber = purchaseOrderItem.Charge;
						}
						if (container.BestBeforeDate.Equals(string.Empty) && container.FullProduct.IsBatchOrSplitValuation)
						{
							valuationRequired = true;
						}
					}
				}
			}
            else if (session.ScannedUntracked != null)
            {
                session.ScannedUntracked.BestBeforeDate = purchaseOrderItem.ExpireDate;
                session.ScannedUntracked.BatchNumber = purchaseOrderItem.Charge;

                // For an ice bin, the ice bin itself also receives the batch and date, besides the
                // untracked item.
                if (icebinScanned == true)
                {
                    IceBin icebin = session.ScannedContainer as IceBin;
                    icebin.BestBeforeDate = purchaseOrderItem.ExpireDate;
                    icebin.BatchNumber = purchaseOrderItem.Charge;
                }
            }

			// check before remove.... if something fails here...
			if (order.IncompleteItems.Contains(purchaseOrderItem))
			{
				order.IncompleteItems.Remove(purchaseOrderItem);
			}

            // The view reopens only if items remain and the pallet still has an undated
            // batch-valued cylinder. For example, a pallet with batch-valued products A and B and
            // two incomplete items: after A is entered, B's cylinders are still undated, so the
            // view reopens and Perform matches B's item.
            if (order.IncompleteItems.Count > 0)
            {
                if (valuationRequired == true)
                {
                    Navigate("tollEnterBatchView");
                    return;
                }
            }

		    BabelAppContext.BabelContext.Navigator.HistoryStepBack();
		}

		public override void CancelClicked() {
			PurchaseOrder order = session.ScannedDeliverable as PurchaseOrder;
			foreach (PurchaseOrderItem item in order.IncompleteItems)
			{
				// Removing index 0 repeatedly empties the item's picked containers.
				while (item.PickedContainerCount > 0)
				{
					item.RemovePickedContainer(item.GetPickedContainer(0));
				}
				// Untracked quantities are removed only when the entry began from an untracked or
				// ice bin scan and not from a container.
				if (containerScanned == false)
				{
					item.RemoveIncompleteUntracked();
				}
			}
			order.IncompleteItems.Clear();
			session.ScannedContainer = null;
			session.ScannedIceBin = null;
			session.ScannedUntracked = null;
			base.CancelClicked();
		}
	}
}
