/*
 * Delivers one container through a delivering helper chosen by item type. Pallets, and cylinders
 * on a pallet, go through pallet processing first, which may yield a workflow controller to run
 * later. A chain of checks then throws exceptions, and the catch blocks turn them into dialogs,
 * removal of an earlier delivery, an extra-load add, or an abort. The unlock flag is cleared only
 * after a successful AddContainer or AddContainerAsExtraload, and the container is unlocked at the
 * end unless an early return skipped that step.
 */
using System;
using Vallalor.Babel.BO;

using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Workflow.Helper.Delivering;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.Workflow.Operation {
	/// <summary>
	/// Operation for delivering a container.
	/// </summary>
	public class DeliverContainerOperation {

		/// <summary>
		/// Delivers a container against a given delivery.
		/// </summary>
		/// <param name="delivery">Delivery to deliver with.</param>
		/// <param name="container">container that will be delivered.</param>
		/// <param name="deliveryItemType">Type of the item.</param>
		/// <param name="action">Action, containing the barcodes saved for order</param>
		public void Operate(Delivery delivery, IContainer container, DeliveryItemType deliveryItemType, IContainerAction action) {
			IWorkflowController workflowController = null;
			// Starts true, so every path that does not add the container ends by unlocking it.
			bool unlock = true;

			IDeliveringHelper deliveringHelper = DeliveringHelperFactory.GetInstance(deliveryItemType, delivery, container);
			session.PalletProcessingMode = PalletDialogResult.None;

			PalletisedContainerScannedException palletScan = null;

			if (container is Pallet || ((container is Cylinder) && (container as Cylinder).Pallet != null)) {
				try {
					workflowController = deliveringHelper.ProcessPallet(action);
				} catch (BreakPalletException e) {
					// Breaking the pallet returns the controller to run after the checks below.
					workflowController = e.Wc;
				} catch (PalletisedContainerScannedException pe) {
					// Cancel leaves at once, with the container still locked. Any other result is
					// kept and rethrown only after the checks through the customer check have
					// passed.
					if (pe.Result == PalletDialogResult.Cancel) {
						throw pe;
					}
					palletScan = pe;
				} catch (GotoMdmException) {
					// Passed up unchanged, with no unlock and no checks.
					throw;
				}
			}

			try {
				if (deliveringHelper.ContainerIsAlreadyDelivered()) {
					throw new ContainerAlreadyDeliveredException();
				}

				if (deliveringHelper.ContainerIsAlreadyProcessed()) {
					throw new ContainerAlreadyProcessedException();
				}

				if (!deliveringHelper.IsForDelivery()) {
					deliveringHelper.ShowNotForDeliverDialog();
					throw new ActionAbortedException();
				}


				if (!deliveringHelper.IsForTransaction()) {
					deliveringHelper.ShowNotForTransactionDialog();
					throw new ActionAbortedException();
				}


				if (!deliveringHelper.IsCorrectDivision()) {
					throw new ActionAbortedException();
				}

				if (!deliveringHelper.IsCorrectCustomer()) {
					throw new ActionAbortedException();
				}

				if (palletScan != null) {
					throw palletScan;
				}

				if (!deliveringHelper.ContainerNeeded()) {
					throw new ContainerNotNeededException();
				}

				deliveringHelper.AddContainer();
				unlock = false;

			} catch (Vallalor.Babel.Exceptions.ContainerAlreadyDeliveredException) {
				// OK removes the earlier delivered container and unlocks this one without adding
				// it. Cancel returns before the pallet controller runs and before unlocking.
				BabelDialogResult result = deliveringHelper.ShowAlreadyDeliveredDialog();

				switch (result) {
					case BabelDialogResult.OK:
						deliveringHelper.RemoveDeliveredContainer();
						unlock = true;
						break;
					case BabelDialogResult.Cancel:
						return;
				}
			} catch (ContainerAlreadyProcessedException) {
				// Returns before the pallet controller and the unlock.
				deliveringHelper.ShowAlreadyProcessedDialog();
				return;
			} catch (ContainerNotNeededException) {
				try {
					// A container not needed by the delivery is offered as extra load. Stock or
					// storage-location errors show their message and leave the container to be
					// unlocked.
					deliveringHelper.AddContainerAsExtraload();
					unlock = false;
				} catch (InsufficientStockException insufficientStockException) {
					BabelAppContext.BabelContext.Dialog.Show(insufficientStockException.Message);
					unlock = true;
				} catch (WrongStorageLocationException wrongStorageLocationException) {
					BabelAppContext.BabelContext.Dialog.Show(wrongStorageLocationException.Message);
					unlock = true;
				} catch (ActionAbortedException) {
					unlock = true;
				}

			} catch (ActionAbortedException) {
				unlock = true;
			}

			// maybe needed for pallet processing
			if (workflowController != null) {
				// Runs even when the checks aborted, as long as pallet processing produced a
				// controller.
				workflowController.Process();
			}

			if (unlock) {
				deliveringHelper.UnlockContainer();
			}

		}

		#region Private Members

		private BabelSession session = BabelSession.Instance;
		private IBabelResourceManager manager = BabelAppContext.BabelContext.BabelResourceManager;

		#endregion

	}
}
