/*
 * Drives the sorting-area scan screen. Perform wires the view's buttons, the Enter/Escape handlers
 * and selection changes, starts on empties, and loads the area's containers into the list. Each
 * scan or OK press runs a container-scanned workflow and validates the result for the sorting-area
 * transaction. It then either adds the container at once or, for a locked full batchable container
 * when claim labels are on, asks for a claim label and adds the container on the next OK. The
 * claimData field carries the barcode and label between those two presses. Complete creates the
 * area's deliveries, runs the completion workflow and leaves the screen.
 */
using System;
using System.Collections.Generic;

using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Process;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;


namespace Vallalor.Babel.Action 
{
	public class SortAreaScanContainerAction : AContainerAction
	{
		/// <summary>
		/// The view passed to Perform, cast to the scan-container view; every later handler reads
		/// and writes the screen through this field.
		/// </summary>
		private ISortAreaScanContainerView view;
	    /// <summary>
	    /// Worked out once in Perform from the user's claim-label transaction right and the
	    /// CLAIMLABEL_USED parameter; RequiresClaimLabel never asks for a label while this is
	    /// false.
	    /// </summary>
	    private bool setClaimLabel;
	    /// <summary>
	    /// Created anew on each barcode-mode OK with the scanned barcode; the claim-label step
	    /// stores the label here, and AddContainer copies it onto a batchable container.
	    /// </summary>
	    private ClaimData claimData;

        /// <summary>
        /// Switches the scanner off before calling the next view; Perform and OkClicked switch it
        /// back on when this screen is in use again.
        /// </summary>
        public override void Navigate(string nextView)
        {
            SetScanner(false);
            BabelAppContext.BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            this.view = view as ISortAreaScanContainerView;

	        // Clears any container type chosen earlier in the session; the scan workflow below is
	        // also started with ContainerType.None.
	        session.SelectedContainerType = ContainerType.None;
            // Both the claim-label transaction right and the parameter must hold, or no claim
            // label is ever requested on this screen.
            setClaimLabel = session.User.Credentials.IsValidTransaction(Transactions.ClaimLabel) && session.User.ParameterActive("CLAIMLABEL_USED");

	        this.view.BarcodeMode = true;

            BabelAppContext.BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(this.CancelClicked);
            BabelAppContext.BabelContext.Navigator.EnterHandler = new EnterActionHandler(this.OkClicked);

            // Handlers are attached only while the OK event has no subscribers, so calling Perform
            // again on the same view does not subscribe each handler a second time and run it
            // twice per click.
            if (this.view.OkButtonClickedEvent == null)
            {
                this.view.OkButtonClickedEvent += new ButtonClicked(OkClicked);
                this.view.CompleteButtonClickedEvent += new ButtonClicked(this.CompleteClicked);
                this.view.CancelButtonClickedEvent += new ButtonClicked(this.CancelClicked);

                this.view.SelectionItemChangedEvent += new SelectionItemChanged(this.SelectionItemChanged);
                this.view.InitContainerListColumns(ContainerListColumn.DefaultColums, BabelContext.HardwareType.LargeScreen, false);
            }

			// Every visit starts on empties; calling SelectionItemChanged directly stores that
			// status in the sorting area and refills the list from it.
			this.view.SelectionItemType = SelectionItemType.Empties;
			this.SelectionItemChanged(this.view.SelectionItemType);

            // SetText runs after the data load and scanner start, so the barcode field is cleared
            // and focused last, just before the view is shown.
            this.SetHeaders();
			this.InitData();
			SetScanner(true);

            this.SetText();
            this.view.Show();
        }

        protected void SetText()
        {
            BabelAppContext.BabelContext.Navigator.FormTitle = manager.GetString("SORTING_AREA");
            view.OkButtonText = manager.GetString("OK");
            view.CompleteButtonText = manager.GetString("COMPLETE");
			view.CancelButtonText = manager.GetString("END");
            view.FullsLabelText = manager.GetString("FULL");
            view.EmptiesLabelText = manager.GetString("EMPTY");
            view.BarcodeLabelText = manager.GetString("BARCODE");
            view.ScannedContainersText = manager.GetString("SCANNEDCONTAINERS");

			// The action text follows the sorting area's status; any status other than fulls or
			// empties gets the "unknown" text.
			switch(session.SortingArea.Status)
			{
				case SelectionItemType.Fulls:
					BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("SORT_AREA_SELECTION_FULL");
					break;
				case SelectionItemType.Empties:
					BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("SORT_AREA_SELECTION_EMPTIES");
					break;
				default:
					BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("SORT_AREA_SELECTION_UNKNOWN");
					break;
			}

			view.Barcode = string.Empty;
			view.SetInputFocus();
        }

        /// <summary>
        /// A hardware scan is handled exactly like typing the barcode and pressing OK, so when the
        /// view is not in barcode mode the scan is taken as the claim label.
        /// </summary>
        protected override void BarcodeScanned(string barcode)
        {
            view.Barcode = barcode;
            OkClicked();
        }

        protected void SetHeaders()
        {
            view.SetListHeader(ContainerListColumnType.Barcode, manager.GetString("BARCODE"));
            view.SetListHeader(ContainerListColumnType.ContainerType, manager.GetString("CONTAINER_TYPE"));
            view.SetListHeader(ContainerListColumnType.MaterialNumber, manager.GetString("MATERIAL"));
            view.SetListHeader(ContainerListColumnType.ScannedType, manager.GetString("SCANNED_TYPE"));
        }

		/// <summary>
		/// Refreshes the completion button, the counter and the list. When the list is empty and
		/// the area holds containers, the whole list is loaded and any pending additions and
		/// removals are dropped. Otherwise only those pending changes are applied. Example: a list
		/// of 3 rows with one added and no removed container gets one AddContainer call. Both
		/// change lists are cleared at the end so the same change is not applied twice.
		/// </summary>
		protected void InitData()
		{
            view.CompleteEnabled = session.SortingArea.Ready2Process;
			view.ScannedContainers = session.SortingArea.ContainerCount.ToString();
			
			IList<ContainerListPosition> containerList = session.SortingArea.GetContainer();
			
			if(view.ItemCount.Equals(0) && containerList.Count > 0)
			{
				foreach (ContainerListPosition position in containerList)
				{
					view.AddContainer(position);
				}			
			}
			else
			{
				foreach (ContainerListPosition position in session.SortingArea.AddedContainer)
				{
					view.AddContainer(position);
				}

                foreach (ContainerListPosition position in session.SortingArea.RemovedContainer)
				{
					view.RemoveContainer(position);
				}
			}

            session.SortingArea.AddedContainer.Clear();
            session.SortingArea.RemovedContainer.Clear();
		}

        /// <summary>
        /// Works in two steps. In barcode mode it scans, validates and either adds the container or
        /// switches to claim-label input; otherwise it takes the input as the claim label and adds
        /// the container scanned on the previous OK.
        /// </summary>
        public void OkClicked()
        {
            if (view.BarcodeMode)
            {
                ICommand containerScannedCommand = null;
                Workflow.IWorkflowController containerScannedController = null;

                try
                {
					claimData = new ClaimData();
                    claimData.Barcode = view.Barcode;
                    
                    // The workflow's result is read back from session.ScannedContainer, which the
                    // validation, claim-label check and AddContainer all use.
                    containerScannedCommand = new ContainerScanned(new ContainerScannedOperation(), view.Barcode, ContainerType.None, "X", true);
                    containerScannedController = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(containerScannedCommand);
                    containerScannedController.Process(false);

                    IValidator validator = ValidatorFactory.Instance.GetValidator(session.ScannedContainer);
                    validator.Validate(Transactions.SortingArea);

                    if (validator.HasErrors)
                    {
                        // The error-handling transaction follows the area's status:
                        // AddFullToSortingArea for fulls, AddEmptyToSortingArea for any other
                        // status.
                        if (!ErrorsHandled(session.SortingArea, validator.Errors, 
                                           session.SortingArea.Status.Equals(SelectionItemType.Fulls) ? 
                                           Transactions.AddFullToSortingArea : 
                                           Transactions.AddEmptyToSortingArea, 
                                           session.ScannedContainer))
                        {
                            // When errors remain unhandled, this exception is only logged by the
                            // last catch, so the container is not added and the input is cleared.
                            throw new Exception("SortAreaScanContainerAction - OkClicked - !ErrorsHandled");
                        }
                    }

		            // Barcode mode stays on when no claim label is needed. Otherwise the container
		            // is held in the session until the label is entered.
		            view.BarcodeMode = !RequiresClaimLabel(session.ScannedContainer);

		            if (view.BarcodeMode)
		            {
						AddContainer(session.ScannedContainer);
					}
					else
					{
						view.BarcodeLabelText = manager.GetString("RETURNCLAIMS_CLAIMSCAN_LABEL");
					}
                }
                catch (GotoMdmException)
                {
                    // Returns without clearing the barcode or switching the scanner back on.
                    return;
                }
                catch (Workflow.Operation.Exceptions.EmptyBarcodeException)
                {
                    // SKIP
                }
                catch (Workflow.Operation.Exceptions.NoContainerFoundException)
                {
                    // A true result from HandleNoContainerFound ends the call here. False falls
                    // through to clearing the input.
                    if (HandleNoContainerFound(view.Barcode))
                    {
                        return;
                    }
                }
                catch (Workflow.Operation.Exceptions.LegacyMappingException)
                {
                    // SKIP
                }
                catch (WasConnectionErrorException)
                {
                    // SKIP
                }
                catch (Workflow.Operation.Exceptions.PalletisedContainerScannedException e)
                {
                    switch (e.Result)
                    {
                        // Chooses to palletise: the navigator mark is set, a Palletisation is
                        // built from the scanned pallet or the scanned cylinder's pallet, and the
                        // pallet view is opened.
                        case PalletDialogResult.GoPalletise:
                            BabelAppContext.BabelContext.Navigator.SetMark();
                            session.Palletisation = new Palletisation((session.ScannedContainer is Pallet) ? 
                                                                                        session.ScannedContainer as Pallet : 
                                                                                        (session.ScannedContainer as Cylinder).Pallet);
                            this.Navigate("palletScanCylindersView");
                            return;
                        case PalletDialogResult.Cancel:
                            break;
                    }
                }
                catch (Exception e)
                {
                    log.Error("SortAreaScanContainerAction - OkClicked", e);
                }
            }
            else
            {
                // Claim-label step: the typed or scanned input is the label, barcode mode and its
                // label text are restored, and the container held from the first step is added.
                view.BarcodeLabelText = manager.GetString("BARCODE");
                view.BarcodeMode = true;
                claimData.ClaimLabel = view.Barcode;
				AddContainer(session.ScannedContainer);
            }

            // Every path that did not return clears the input, refocuses it and re-enables the
            // scanner.
            view.Barcode = string.Empty;
            view.SetInputFocus();
            SetScanner(true);		
        }

        /// <summary>
        /// Runs the add-to-sorting-area workflow for session.ScannedContainer, with the argument
        /// checked only for null. InitData then applies the container added by the workflow to the
        /// list. The claim label is copied onto a batchable container after that. On the
        /// barcode-only path claimData.ClaimLabel has not been set during this OK. Failures are
        /// logged and the list is left as it was.
        /// </summary>
        private void AddContainer(IContainer container)
        {
            if (container != null)
            {
                try
                {
                    ICommand sortAreaAddContainerCommand = new SortAreaAddContainer(new SortAreaAddContainerOperation(), 
                                                                                    session.ScannedContainer, 
                                                                                    session.SortingArea, 
                                                                                    this);
                    Workflow.IWorkflowController sortAreaAddContainerController = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(sortAreaAddContainerCommand);
                    sortAreaAddContainerController.Process(false);

                    InitData();

                    IBatchable batchable = container as IBatchable;
                    if (batchable != null)
                    {
                        batchable.ClaimLabel = claimData.ClaimLabel;
                    }
                }
                catch (Exception e)
                {
                    log.Error("SortAreaScanContainerAction - OkClicked", e);
                }
            }
        }

        /// <summary>
        /// Creates one delivery for each delivery the sorting area returns. Each gets the user's
        /// Werks, VtWeg and VkBur and the delivery's own VkOrg, Spart, type and ship-to party.
        /// Customer and party fields are copied from session.SelectedDelivery, and the delivery is
        /// marked closed.
        /// </summary>
        public void CompleteClicked()
        {
            try
            {
                foreach (Delivery delivery in session.SortingArea.GetDeliveries())
                {
                    ICommand createDeliveryCommand = new CreateDelivery(new CreateDeliveryOperation(), false, delivery.ShipToParty, 
                                                                        session.User.Werks, delivery.VkOrg, session.User.VtWeg, delivery.Spart,
                                                                        delivery.DeliveryType,
                                                                        session.User.VkBur, string.Empty, string.Empty, false, string.Empty, string.Empty, string.Empty);
                                                                       
                    Workflow.IWorkflowController createDeliveryController = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(createDeliveryCommand);
                    createDeliveryController.Process();

                    delivery.ShipToCustomer = session.SelectedDelivery.ShipToCustomer;
                    delivery.SoldToCustomer = session.SelectedDelivery.SoldToCustomer;
                    delivery.SoldToParty = session.SelectedDelivery.SoldToParty;

                    delivery.IsOpen = false;
                }
            }
            catch (Workflow.Operation.Exceptions.InvalidCustomerNumberException e)
            {
                // An invalid customer number is shown to the user and stops completion. Deliveries
                // processed before it stay closed.
                BabelAppContext.BabelContext.Dialog.Show(e.Message);
                return;
            }
            catch (Exception e)
            {
                log.Error("SortAreaInitDeliveriesAction - OkClicked", e);
                return;
            }

            try
            {
                // Runs only after every delivery was created. The screen is left only if the
                // completion workflow does not throw; otherwise the error is logged and the screen
                // stays open.
                ICommand sortAreaCompleteCommand = new SortAreaComplete(new SortAreaCompleteOperation(), session.SortingArea);
                Workflow.IWorkflowController sortAreaCompleteController = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(sortAreaCompleteCommand);
                sortAreaCompleteController.Process(false);

                Navigate("glSelectApplicationView");
            }
            catch (Exception e)
            {
                log.Error("SortAreaInitDeliveriesAction - CompleteClicked", e);
            }
        }

        public override void CancelClicked()
        {
            BabelDialogResult result = BabelAppContext.BabelContext.Dialog.Show(manager.GetString("DIALOG_CANCEL_TRANSACTION"), string.Empty, 
                                                                                BabelMessageBoxButtons.YesNo);

            // Only Yes clears the list and cancels through the base action. No or any other dialog
            // result leaves the screen unchanged.
            switch(result)
            {
                case BabelDialogResult.Yes:
                    view.ClearContainers();
                    base.CancelClicked();                    
                    return;
                case BabelDialogResult.No:
                    return;
                default:
                    return;
            }
        }

		protected void SelectionItemChanged(SelectionItemType type)
		{
			// The status is stored before SetText so the action text matches the new selection.
			// The list is then rebuilt in full from the area's containers.
			session.SortingArea.Status = type;
			this.SetText();						
			view.ClearContainers();

			foreach (IContainerItem item in session.SortingArea.GetContainer())
			{
				view.AddContainer(item); 
			}
		}

        /// <summary>
        /// True only when claim labels are enabled, the container is batchable, the area is sorting
        /// fulls, the container is full and it has lock type "01" with a non-empty lock number.
        /// Example: a full batchable container with lock type "01" and lock number "L1" returns
        /// true, and the same container with an empty lock number returns false.
        /// </summary>
        protected bool RequiresClaimLabel(IContainer container)
        {
            IBatchable batchable = container as IBatchable;
            if (setClaimLabel && container != null && batchable != null && session.SortingArea.Status.Equals(SelectionItemType.Fulls)
                && container.IsFull && container.LockType.Equals("01") && !container.LockNumber.Equals(string.Empty))
            {
                return true;
            }

            return false;
        }
	}
}
