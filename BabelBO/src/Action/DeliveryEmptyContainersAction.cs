/*
 * Drives the scan screen for returned containers: it wires the view's buttons, lets the inherited
 * scan handling deliver each barcode as a return, and takes over when a barcode matches no
 * container. OkClicked then sets a flag and either sends the user to pick a product or, once one
 * is picked, reruns InitData. InitData builds a container from that product and the stored
 * barcode, asks for confirmation, delivers it and then falls through to the base reset.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Process;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Action
{
	public class DeliveryEmptyContainersAction : ADeliverHandlerAction
	{
		
		private IDeliveryEmptyContainersView view;
		
		/// <summary>
		/// Set by OkClicked when the barcode matched no container; InitData builds a container only
		/// while it is set and clears it once finished.
		/// </summary>
		private bool unknownContainerScanned;
		
		public override void Perform( IBabelView view )
		{
			this.view = view as IDeliveryEmptyContainersView;
			DeliveryItemType = DeliveryItemType.AnyReturn;
			
			base.Perform( this.view );

				BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString( "MODHEAD_RETURN_SCAN" );
				
				this.view.SaveButtonText = manager.GetString( "LABEL_BUTTON_COMPLETE" );
				this.view.CancelButtonText = manager.GetString( "END" );
				this.view.ChangeProductButtonText = manager.GetString("CHANGE_CONTAINER_PRODUCT");
				
				// Handlers are attached only while none is registered, so repeated Perform calls
				// on the same view don't subscribe them twice.
				if (this.view.SaveButtonClicked == null)
				{
					this.view.SaveButtonClicked += new ButtonClicked( this.SaveClicked );
					this.view.CancelButtonClicked += new ButtonClicked( this.CancelClicked );
					this.view.SelectProductButtonClicked += new ButtonClicked(this.SelectProductClicked);
					
					InitColumns( ProductListTransaction.DeliveryReturn );			
				}

			//Reset output view
			this.view.Barcode = string.Empty;
			// Online, the product list takes the full size and product changing is hidden;
			// offline, the change-product button is shown.
			this.view.ProductListFullSize = session.BabelIsOnline;
			this.view.ChangeProductVisible = !session.BabelIsOnline;
			
			SetColumnTitles();
		}
		
		protected override void TasksOnInitialization()
		{
			InitData();
		}
		
		protected override void OkClicked()
		{
			try
			{
				base.OkClicked();
			}
			catch (NoContainerFoundException)
			{
				unknownContainerScanned = true;

				// With no product chosen yet, the user must pick one; MDM is used only when
				// enabled, online and permitted. With a product chosen, InitData builds the
				// container from it.
				if (session.SelectedProduct == null)
				{
					BabelAppContext.BabelContext.Dialog.Show(String.Format(manager.GetString("OFFLINE_ERROR_NO_CONTAINER_FOR_BARCODE"), view.Barcode));
					unknownContainerDialogShown = true;
					
					if (session.User.ParameterActive("ONLINEDELI_USE_MDM") && 
						session.BabelIsOnline && session.User.Credentials.IsValidTransaction(Transaction.Transactions.MasterdataMaintenance))
					{
						BabelAppContext.BabelContext.Navigator.SetMark();
						session.Barcode = this.view.Barcode;
						Navigate("mdmSelectContainerTypeView");
					}
					else
					{
						Navigate("deliverySelectProductClassView");
					} 
				}
				else
				{
					InitData();
					view.Barcode = string.Empty;
				}
			}
			catch (LegacyMappingException)
			{
				InitData();
				view.Barcode = string.Empty;
			}
		}
		
		protected override void InitData()
		{
			view.ChangeProductEnabled = session.SelectedProduct != null;
			
			if (unknownContainerScanned)
			{
				Product selectedProduct = session.SelectedProduct;
				ProductMapper mapper = session.ProductMapper;
				
				if (selectedProduct != null)
				{
					// Example: a selected empty product is the empty product and its mapped full
					// product is the full one; a selected full product is the full one and its
					// mapped empty product the empty one.
					Product fullProduct = selectedProduct.IsFull || selectedProduct.IsPallet ? selectedProduct : session.GetProduct(mapper.GetFull( selectedProduct.ProductNumber ));
					Product emptyProduct = selectedProduct.IsFull ? session.GetProduct(mapper.GetEmpty( selectedProduct.ProductNumber )) : selectedProduct;

					IContainer container = ContainerCreator.GetContainer(fullProduct, emptyProduct, session.Barcode, session.SelectedDelivery, false);
					
					BabelDialogResult result = ShowNoContainerFoundDialog(container);
					
					// Any answer but Yes drops the chosen product and goes back to product
					// selection; returning early leaves the flag set and skips the base reset.
					if (!result.Equals(BabelDialogResult.Yes))
					{
						session.SelectedProduct = null;
						unknownContainerDialogShown = true;
						Navigate("deliverySelectProductClassView");
						return;
					}
					
					try
					{
						DeliverContainerOperation operation = new DeliverContainerOperation();
						ICommand command = new DeliverContainer(operation, session.SelectedDelivery, 
						                                        container, DeliveryItemType.AnyReturn, this);
						IWorkflowController controller = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
						controller.Process(false);
					}
					catch (WrongContainerStateException)
					{
					} 
					catch (PalletisedContainerScannedException ex)
					{
						if (ex.Result == PalletDialogResult.GoPalletise)
						{
							BabelAppContext.BabelContext.Navigator.SetMark();
							session.Palletisation = new Palletisation(session.ScannedContainer is Pallet ? session.ScannedContainer as Pallet : (session.ScannedContainer as Cylinder).Pallet);
							Navigate("palletScanCylindersView");
							return;
						}
					}
					catch (Exceptions.GotoMdmException)
					{
						return;
					}
					catch (System.Exception e) 
					{
						log.Error("DeliveryClaimedContainersAction - SelectProduct", e);
					}
				}
			}
			
			// Cleared so that later InitData calls only do the base reset.
			unknownContainerScanned = false;

			base.InitData();
		}

		
		protected void SelectProductClicked()
		{
			session.Barcode = string.Empty;
			Navigate("deliverySelectProductClassView");
		}
	}
}
