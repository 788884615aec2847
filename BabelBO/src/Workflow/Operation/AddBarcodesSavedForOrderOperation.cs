/*
 * For each container in the delivery's saved-barcode map, picks a return, claim or outbound
 * transaction and item type, validates the container and, if there are no errors or its errors are
 * handled, runs a DeliverContainer command through a workflow controller with this object as the
 * container action. After that loop, each mass-product item that is not batch-managed is added as
 * an untracked quantity through an AddUntracked2Deliverable command. Exceptions from running
 * either command are caught, and the loop goes on to the next container or item.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Session;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating.ErrorHandler;

namespace Vallalor.Babel.Workflow.Operation
{
	/// <summary>
	/// After branch for each container guiven from WMS. 
	/// When there is a saved barcode it will do the "work" for it.
	/// </summary>
	public class AddBarcodesSavedForOrderOperation : IContainerAction {
		private BabelSession session = BabelSession.Instance;

		public void Operate(Delivery delivery) {
			// for each barcode saved for delivery 
			foreach (IContainer container in delivery.BarcodesSavedForOrder.Keys) {
				
				// The saved value is tested before IsClaim, so on a claim delivery a container
				// saved with "03" still takes the return path.
				if (delivery.BarcodesSavedForOrder[container].Equals("03")) {
					AddReturned(delivery, container);
				} else if (delivery.IsClaim) {
					AddClaimed(delivery, container);
				} else {
					AddDelivered(delivery, container);
				}
			}

			// for each massproduct
			foreach (DeliveryItem item in delivery.Items) {
				if (item.Product.IsMassproduct && !item.Product.IsBatchManaged) {
					AddMassproduct(delivery, item);
				}
			}
		}

		
		private void AddReturned(Delivery delivery, IContainer container) {
			// A returned container with no picking number gets the empty status before validation
			// and delivery.
			if (container.PickingNumber.Equals(string.Empty)) {
				container.Status = AContainer.Empty;
			}
			Add(delivery, container, Transactions.OnlineDeliveryReturn, DeliveryItemType.AnyReturn);
		}
		
		private void AddDelivered(Delivery delivery, IContainer container) {
			Add(delivery, container, Transactions.OnlineDelivery, delivery.GetOutboundDeliveryItemType());
		}
		
		private void AddClaimed(Delivery delivery, IContainer container) {
			Add(delivery, container, Transactions.OnlineDeliveryClaim, DeliveryItemType.Claim);
		}

		/// <summary>
		/// A container whose errors are not handled, or whose handling throws, is skipped and
		/// nothing is delivered for it.
		/// </summary>
		private void Add(Delivery delivery, IContainer container, Transactions transaction, DeliveryItemType deliveryItemType) {
			IValidator validator = ValidatorFactory.Instance.GetValidator(container);
			validator.Validate(transaction);

			if (validator.HasErrors) {
				try {
					if (!ErrorsHandled(delivery, validator.Errors, transaction, container)) {
						return;
					}
				} catch (Exception) {
					// Save exception has been thrown, wait with the delivery of the item for the next delivery item
					return;
				}
			}

			try {
				session.PalletProcessingMode = PalletDialogResult.TakePallet;
				DeliverContainerOperation deliverOperation = new DeliverContainerOperation();
				Command.ICommand deliverContainer = new Command.DeliverContainer(deliverOperation, delivery, container, deliveryItemType, this);
				IWorkflowController workflowController = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(deliverContainer);
				workflowController.Process(false);
			} catch {
			}
		}

		/// <summary>
		/// Returns true when the handler finishes. If it throws HandleValidationErrorException, the
		/// container is unlocked and false is returned. Any other exception reaches the caller, and
		/// Add skips the container.
		/// </summary>
		public bool ErrorsHandled(object reference, System.Collections.Hashtable errors, Transaction.Transactions transaction, IContainer container) {
			IValidationErrorHandler handler = ErrorHandlerFactory.GetHandler(reference, transaction);

			try {
				handler.Handle(container, errors);
			} catch (HandleValidationErrorException) {
				session.UnlockContainer(container);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Delivers a masproduct.
		/// </summary>
		/// <param name="delivery">The delivery to deliver on.</param>
		/// <param name="item">The item to deliver on.</param>
		private void AddMassproduct(Delivery delivery, DeliveryItem item) {
			// Claim is tested before AnyReturn, and anything else falls back to the outbound type,
			// so this starting value is always replaced.
			DeliveryItemType type = DeliveryItemType.AnyDeliver;

			if (item.IsFittingItemType(DeliveryItemType.Claim)) {
				type = DeliveryItemType.Claim;
			} else if (item.IsFittingItemType(DeliveryItemType.AnyReturn)) {
				type = DeliveryItemType.AnyReturn;
			} else {
				type = delivery.GetOutboundDeliveryItemType();
			}

			try {
				IUntracked massproduct = new MassProduct(item.Product);
				// The whole ordered quantity is added in one step, not any scanned amount.
				massproduct.Quantity = item.QuantityOrdered;

				AddUntracked2DeliverableOperation operation = new AddUntracked2DeliverableOperation();
				Command.ICommand command = new Command.AddUntracked2Deliverable(operation, delivery, massproduct, type, false);
				IWorkflowController workflowController = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
				workflowController.Process(false);
			} catch {
			}
		}
	}
}
