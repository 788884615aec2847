using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BO;

using Vallalor.Babel.Session;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Util;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation {
	/// <summary>
	/// Operation for filling a container.
	/// </summary>
	public class FillContainerOperation {

		#region private members

		private IBabelResourceManager manager = BabelAppContext.BabelContext.BabelResourceManager;
		private BabelSession session = BabelSession.Instance;
		private static readonly ILogger log = Utility.Logger.LogManager.GetLogger();

		#endregion

		#region public methods

		/// <summary>
		/// Add a container or a group of containers (bundle) up to the given fillbatch
		/// </summary>
		/// <param name="fillBatch">The fillbatch containing to all of necessary data for filling.</param>
		/// <param name="container">The current container or a cylinder of the cylinderbundle to add to the fillbatch.</param>
		/// <param name="action">The action containing information about the cylinderbundle and if this service is called out of online scenario.</param>
		public void Operate(Process.FillBatch fillBatch, IContainer container, IContainerAction action) {
				
			// if the cylinder has already been filled with the same product, the user will be asked if the cylinder can be deleted from the fillbatch...

			try {
				// A repeated scan never adds the container again; OK removes it from the batch,
				// and either answer ends the operation.
				if (fillBatch.ContainerAlreadyScanned(container, true)) {
					Dialog.BabelDialogResult result = BabelAppContext.BabelContext.Dialog.Show(manager.GetString("BARCODE_ALREADY_SCANNED"), String.Empty, Dialog.BabelMessageBoxButtons.OKCancel);
					switch (result) {
						case Dialog.BabelDialogResult.OK:
							fillBatch.RemoveContainer(container);
							break;
					}
					return;
				}
			} catch (FilledCylinderAlreadyPalletisedException e) {
				// A cylinder already filled and palletised is reported with its own barcode and
				// its pallet barcode.
				BabelAppContext.BabelContext.Dialog.Show(String.Format(manager.GetString("ERROR_CYLINDER_JUST_FILLED_AND_PALLETIZED"), e.Cylinder.Barcode, e.Cylinder.PalletBarcode), e.Cylinder.Barcode);
				return;
			}

			// Icebins are matched on their content product, all other containers on their full
			// product.
			Product containerProduct = (container is IceBin) ? (container as IceBin).ContentProduct : container.FullProduct;
			bool productSelected = false;

			// also try searching for the ProductGrops
			Process.Filling filling = fillBatch.GetFilling(containerProduct);
			// Lookup order is exact product, then product group, then a product the user picks.
			if (filling == null) {
				try {
					filling = fillBatch.GetFilling4ProductGroup(containerProduct);
				} catch (ProductIncompatibleException e) {
					// Either answer ends the operation.
					BabelAppContext.BabelContext.Dialog.Show(string.Format(manager.GetString("FILLING_WRONG_PRODUCT"), e.TargetProduct.ProductNumber, container.Barcode), string.Empty, Dialog.BabelMessageBoxButtons.OKCancel);
					return;
				}

				if (filling == null) {
					// e.g. if fillBatch.IsProductSpecified == false AND no product was assigned to the container AND the current container has a different product size as the first container in the fillbatch.
					filling = SelectProduct2Fill(fillBatch, container);
					// Marks a user choice so ValidateCylinderBundle skips the change-product
					// confirmation.
					productSelected = true;
				}
			}

			// The process order is loaded on demand; if it is still missing, the filling is
			// removed, so the block below is skipped.
			if (filling != null && filling.ProcessOrder == null) {
				ReadProcessOrderOperation operation = new ReadProcessOrderOperation();
				Workflow.Command.ICommand command = new Workflow.Command.ReadProcessOrder(operation, filling, fillBatch.InspectionPlan);
				IWorkflowController workflowController = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
				workflowController.Process(false);

				if (filling.ProcessOrder == null) {
					fillBatch.RemoveFilling(filling.Product);
				}
			}

			// go ahead when there is a valid filling
			if (filling != null && filling.ProcessOrder != null) {
				bool valid = false;
				bool changedStorageLoc = false;

				// Icebins need special first checks
				if (container is IceBin) {
					valid = ValidateIcebin(filling, container);
				} else {
					valid = ValidateCylinderBundle(filling, container, fillBatch, productSelected);
				}

				// Validate the storage location
				if (valid) {
					if (fillBatch.StorageLocation == null) {
						// Thrown only once the container has passed validation.
						throw new InvalidStorageLocationException();
					}
					// Uses the order's empty storage location when the batch location equals the
					// order's location and an empty location is set. For example, batch "1000",
					// order "1000" and empty "1100" give "1100"; otherwise the batch location is
					// used.
					string newStorageLocation = fillBatch.StorageLocation.Number.Equals(filling.ProcessOrder.StorageLocation) && !filling.ProcessOrder.EmptyStorageLocation.Equals(string.Empty) ? filling.ProcessOrder.EmptyStorageLocation : fillBatch.StorageLocation.Number;
					if (!container.StorageLoc.Equals(newStorageLocation)) {
						// With this parameter a mismatch only blocks; without it the user may move
						// the container.
						if (session.User.ParameterActive("DELIVER_USE_SAP_STLOC_DET")) {
							BabelAppContext.BabelContext.Dialog.Show(String.Format(manager.GetString("ERROR_WRONG_STORAGE_LOCATION"), container.Barcode, container.StorageLocText) + " " + String.Format(manager.GetString("REQUESTED_IS"), newStorageLocation));
							return;
						} else {
							Dialog.BabelDialogResult result = BabelAppContext.BabelContext.Dialog.Show(String.Format(manager.GetString("ERROR_WRONG_STORAGE_LOCATION"), container.Barcode, container.StorageLocText) + " " + String.Format(manager.GetString("CHANGE_TO"), newStorageLocation), container.Barcode, Dialog.BabelMessageBoxButtons.YesNo);
							switch (result) {
								case Dialog.BabelDialogResult.Yes:
									container.StorageLoc = newStorageLocation;
									changedStorageLoc = true;
									break;
								default:
									return;
							}
						}
					}
					
					// Special checks concerning the containerstate...
					if (container.IsFull) {
						// Fetched before the permission check because both branches use it.
						string lastFillingDate = GetLastFillingDate(container);
						if (session.User.Credentials.IsValidTransaction(Transaction.Transactions.ChangeFull2Empty)) {
							string msg = manager.GetString("FILLING_CONTAINER_NOT_EMPTY") + " " + manager.GetString("FILLING_SWITCH_EMPTY");
							// Defaults to Yes, so without ALERT_CONTAINERSTATE a full container is
							// switched to empty without asking.
							Dialog.BabelDialogResult result = Dialog.BabelDialogResult.Yes;
							if (session.User.ParameterActive("ALERT_CONTAINERSTATE")) {
								if (!lastFillingDate.Equals(string.Empty)) {
									msg = String.Format(manager.GetString("FILLING_CONTAINER_ALREADY_FILLED"), lastFillingDate) + " " + manager.GetString("FILLING_SWITCH_EMPTY");
								}
								result = BabelAppContext.BabelContext.Dialog.Show(msg, string.Empty, Dialog.BabelMessageBoxButtons.YesNo);
							}
							switch (result) {
								case Dialog.BabelDialogResult.Yes:
									container.IsFull = false;
									container.StockType = "1"; // new StockType (changed from NOT FOR USE to EMPTY)
									// Also set for the state change, so the container is written
									// back below.
									changedStorageLoc = true;
									break;
								default:
									return;
							}
						} else {
							if (!lastFillingDate.Equals(string.Empty)) {
								BabelAppContext.BabelContext.Dialog.Show(String.Format(manager.GetString("FILLING_CONTAINER_ALREADY_FILLED"), lastFillingDate));
							} else {
								BabelAppContext.BabelContext.Dialog.Show(String.Format(manager.GetString("ERROR_WRONG_CONTAINER_STATE"), manager.GetString("FULL"), manager.GetString("EMPTY")), container.Barcode);
							}
							return;
						}
					}
					
					// The container is written only when something changed, and a failed update
					// keeps it out of the filling.
					if (changedStorageLoc && !session.UpdateContainer(container)) {
						return;
					}

					// A container that does not implement IBatchable throws InvalidCastException
					// here.
					filling.Container.Add((IBatchable)container);
				}
			}

		}


		/// <summary>
		/// An empty string means no filling date was found; callers test for it.
		/// </summary>
		private string GetLastFillingDate(IContainer container) {
			if (container.LastMovement.IsFillingMovement) {
				return container.LastMovement.MovementDate;
			}

			// if the last change of state is caused by palletize or depalletize a look into the tracking protocol might be useful...
			if (container.LastMovement.IsPalletiseMovement || container.LastMovement.IsDePalletiseMovement) {
				List<ContainerMovement> movements = session.GetMovements(container.ContainerId, string.Empty);
				movements.Reverse();
				// After reversing, index 2 is the third entry from the end of the returned list.
				// It is used only if it is a filling movement and at least three entries exist.
				if (movements.Count >= 3 && movements[2].IsFillingMovement) {
					return movements[2].MovementDate;
				}
			}
			return string.Empty;
		}

		private bool ValidateCylinderBundle(Process.Filling filling, IContainer container, Process.FillBatch fillBatch, bool productSelected) {
			// The check runs whenever the parameter has any value, but it blocks only when the
			// parameter is active; otherwise the message is just a warning.
			if (!session.User.GetParameterValue("FILLING_CHECK_OVERDELIVERY").Equals(string.Empty)) {
				// Counts this container too: with 9 already in the filling, 10 is checked.
				if (!filling.ProcessOrder.CheckOverDelivery(filling.Container.Count+1)) {
					BabelAppContext.BabelContext.Dialog.Show(string.Format(manager.GetString("DIALOG_PROCESS_ORDER_OVERDELIVERY"), filling.ProcessOrder.ProcessOrderNumber, StringUtil.QuantityCutZeroDecimals(filling.ProcessOrder.AllowedBookingQuantity)), container.Barcode);
					if (session.User.ParameterActive("FILLING_CHECK_OVERDELIVERY")) {
						return false;
					}
				}
			}

			// standard filling, no product change necessary
			if (container.FullProduct.Equals(filling.Product)) {
				// Same full product and an unset or matching empty material need no prompt.
				if (filling.ProcessOrder.EmptyMaterial.Equals(string.Empty) || filling.ProcessOrder.EmptyMaterial.Equals(container.MatNrEmpty)) {
					return ProcessPalletisation(container, fillBatch);
				}
			}

			// One Shot checks whether teh customerOwned values match
			if (session.User.ParameterActive("ALERT_OWNERSHIP_MISMATCH")) {
				// Configurable products skip the ownership comparison.
				if (!filling.Product.IsConfigurable) {
					if (!container.IsCustomerOwned.Equals(filling.Product.IsCustomerOwned)) {
						BabelAppContext.BabelContext.Dialog.Show(container.IsCustomerOwned ? manager.GetString("ERROR_OWNERSHIP_CUSTOMER") : manager.GetString("ERROR_OWNERSHIP_MESSER"));
						return false;
					}
				}
			}


			if (!session.User.ParameterActive("FILLING_USE_GASCODES")) {
				string containerProduct = (new StringBuilder(container.FullProduct.ProductNumber).Append(" ").Append("(").Append(container.EmptyProduct.ProductNumber).Append(")")).ToString();
				string newProduct = (new StringBuilder(filling.Product.ProductNumber).Append(" ").Append("(").Append(filling.ProcessOrder.EmptyMaterial.Equals(string.Empty) ? container.EmptyProduct.ProductNumber : filling.ProcessOrder.EmptyMaterial).Append(")")).ToString();

				// No prompt when the user already chose the product, or when both products are
				// configurable and the empty material is unset or matches. Cancel falls through to
				// false.
				Dialog.BabelDialogResult result = (productSelected || (container.FullProduct.IsConfigurable && filling.Product.IsConfigurable && (filling.ProcessOrder.EmptyMaterial.Equals(string.Empty) || filling.ProcessOrder.EmptyMaterial.Equals(container.EmptyProduct.ProductNumber)))) ? Dialog.BabelDialogResult.OK : BabelAppContext.BabelContext.Dialog.Show(String.Format(manager.GetString("DIALOG_CHANGE_PRODUCT"), container.Barcode, containerProduct, newProduct), string.Empty, Dialog.BabelMessageBoxButtons.OKCancel);
				switch (result) {
					case Dialog.BabelDialogResult.OK:
						// this is the valid (basic) scenario for a filling with blending product change
						return ProcessPalletisation(container, fillBatch);
				}
			} else {
				// With gas codes, a specified product must be compatible, while an unspecified
				// batch accepts the container directly.
				if (fillBatch.IsProductSpecified) {
					// check only on the only one possible product
					if (!container.FullProduct.ProductIsCompatible(filling.Product.ProductNumber, true, CompatibilityCheck.filling)) {
						// The answer is not used; the container is rejected.
						BabelAppContext.BabelContext.Dialog.Show(string.Format(manager.GetString("FILLING_WRONG_PRODUCT"), filling.Product.ProductNumber, container.Barcode), string.Empty, Dialog.BabelMessageBoxButtons.OKCancel);
					} else {
						return ProcessPalletisation(container, fillBatch);
					}
				} else {
					return ProcessPalletisation(container, fillBatch);
				}
			}
			return false;
		}


		private bool ValidateIcebin(Process.Filling filling, IContainer container) {
			IceBin icebin = (container as IceBin);
			// A filling holds only one icebin; Yes replaces the previous one.
			if (filling.Container.Count > 0) {
				Dialog.BabelDialogResult result = BabelAppContext.BabelContext.Dialog.Show(manager.GetString("DIALOG_FILLING_ONLY_ONE_ICEBIN"), string.Empty, Dialog.BabelMessageBoxButtons.YesNo);
				switch (result) {
					case Dialog.BabelDialogResult.Yes:
						// retry / no changes
						filling.Container.Clear();
						break;
					default:
						return false;
				}
			}

			// wenn im Materialstamm nichts steht oder das Material schon im Eis Behaelter steht kann es direkt weitergehen....
			if (string.Empty.Equals(icebin.ContentMatNr) || filling.Product.ProductNumber.Equals(icebin.ContentMatNr)) {
				// icebins regard the pallet in an other way...
				return true;
			}

			if (!session.User.ParameterActive("FILLING_USE_GASCODES")) {
				Dialog.BabelDialogResult result = BabelAppContext.BabelContext.Dialog.Show(String.Format(manager.GetString("DIALOG_CHANGE_PRODUCT"), icebin.Barcode, icebin.ContentMatNr, filling.Product.ProductNumber), string.Empty, Dialog.BabelMessageBoxButtons.OKCancel);
				switch (result) {
					case Dialog.BabelDialogResult.OK:
						// set the icebin's content to empty, set the icebin's product to the product found
						// --> this is the icebin's state after filling!
						icebin.ContentMatNr = filling.Product.ProductNumber;
						// The icebin is saved at once, so a later rejection in Operate does not
						// undo this.
						icebin.ActualAmount = 0.0M;
						icebin.IsEmpty = true;
						session.SaveContainer(icebin);
						return true;
				}
			} else {
				// With gas codes the product change is accepted without asking.
				return true;
			}
			return false;
		}

		/// <summary>
		/// If the cylinder is palletised, the user will be asked to confirm the palletisation state of the pallet.
		/// </summary>
		protected bool ProcessPalletisation(IContainer container, Process.FillBatch fillbatch) {
			// Non-cylinders and cylinders without a pallet pass unchanged.
			if (container is Cylinder) {
				// Pallet
				if (((Cylinder)container).Pallet != null) {
					Pallet pallet = ((Cylinder)container).Pallet;
					Dialog.PalletDialogResult result = BabelAppContext.BabelContext.PalletDialog.Show((byte)(Dialog.PalletDisplayMode.Filling | Dialog.PalletDisplayMode.ShowTakeOut));
					switch (result) {
						case Dialog.PalletDialogResult.TakeContainerOut:
							try {
								RemoveContainerFromPalletOperation operation = new RemoveContainerFromPalletOperation();
								Workflow.Command.ICommand command = new Workflow.Command.RemoveContainerFromPallet(operation, pallet, (Cylinder)container);
								IWorkflowController workflowController = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
								workflowController.Process(false);
							} catch (Exception e) {
								log.Error("FillScanBarcodeAction - OkClicked", e);
								return false;
							}
							break;
						case Dialog.PalletDialogResult.BreakPallet:
							try {
								BreakPalletOperation operation = new BreakPalletOperation();
								Workflow.Command.ICommand command = new Workflow.Command.BreakPallet(operation, pallet, false);
								IWorkflowController workflowController = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
								workflowController.Process(false);
							} catch (Exception e) {
								log.Error("FillScanBarcodeAction - OkClicked", e);
								return false;
							}
							break;
						default:
							// do nothing 
							return false;
					}

					// if the pallet is used in the filling, remove it anyway...
					if (fillbatch.PalletAlreadyInUse(pallet)) {
						// The used pallet entry gets the cylinder when it was taken out, and null
						// when the pallet was broken.
						fillbatch.UpdateUsedPallet(pallet, result.Equals(Dialog.PalletDialogResult.TakeContainerOut)? (Cylinder)container : null);
					}
				}
			}
			return true;
		} 

		/// <summary>
		/// Returns null when no candidate exists or the user cancels; Operate then adds nothing.
		/// </summary>
		protected Process.Filling SelectProduct2Fill(Process.FillBatch fillBatch, IContainer container) {
			List<Product> prods = fillBatch.GetProducts4Group();
			List<IMultipleChoiceItem> list = new List<IMultipleChoiceItem>();
			bool useGasCodes = session.User.ParameterActive("FILLING_USE_GASCODES");
			foreach (Product p in prods) {
				// A candidate needs the same container type, a matching size (without gas codes)
				// or compatibility, and acceptable pressure for the batch.
				if (p.TypeOfContainer.Equals(container.TypeOfContainer)) {
					if ((!useGasCodes && p.CheckSize(container.FullProduct.ProductNumber)) || p.ProductIsCompatible(container.FullProduct.ProductNumber, true, CompatibilityCheck.filling)) {
						if (fillBatch.CheckProductPressure(p)) {
							list.Add(p);
						}
					}
				}
			}

			if (list.Count == 0) {
				BabelAppContext.BabelContext.Dialog.Show(String.Format(manager.GetString("DIALOG_FILLING_WRONG_PRODUCT"), container.FullProduct.ProductNumber, container.Barcode));
				return null;
			}

			list.Sort(new MultipleChoiceItemSortAscending());
			// The list is sorted ascending and its first item is preselected.
			Product product = BabelAppContext.BabelContext.MultipleChoiceDialog.Show(string.Empty, manager.GetString("ERROR_SELECT_PRODUCT"), list, list[0], true) as Product;
			return product != null ? fillBatch.GetFilling4ProductGroup(product) : null;
		}
		#endregion
	
	}
}
