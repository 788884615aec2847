/*
 * Adds a scanned container to a LIMS filling batch after several checks, asking the user wherever
 * a check fails. A container already in the batch is offered for removal instead. Otherwise its
 * full product must match the process order material, the over-delivery check must pass, and its
 * storage location must match the order's, possibly after the container is changed and saved.
 * Every rejection ends in a plain return, so the caller can tell the outcome only from the batch
 * contents.
 */
namespace Vallalor.Babel.Workflow.Operation
{
	using System;
	using Vallalor.Babel.BO;
	using Vallalor.Babel.Dialog;
	using Vallalor.Babel.Interface;
	using Vallalor.Babel.Navigation;
    using Vallalor.Babel.Session;
	using Vallalor.Babel.Process;
	using Vallalor.Babel.BabelAppContext;

	public class LimsAddContainerOperation 
	{
        private BabelSession session = BabelSession.Instance;
        private IBabelResourceManager manager = BabelAppContext.BabelContext.BabelResourceManager;

        public void Operate(LimsFillBatch limsFillBatch, IContainer container)
		{
			// Checked before the null and process order tests; confirming with OK removes the
			// container, so a repeated scan acts as a toggle.
			if (limsFillBatch != null && limsFillBatch.ContainerAlreadyScanned(container))
			{
				BabelDialogResult dialogRes = BabelAppContext.BabelContext.Dialog.Show(this.manager.GetString("BARCODE_ALREADY_SCANNED"),
                                                                                  string.Empty, BabelMessageBoxButtons.OKCancel);
				switch (dialogRes)
				{
					case BabelDialogResult.OK:
						limsFillBatch.RemoveContainer(container);
						break;
					default:
						return;
				}
			}
			else if (limsFillBatch == null || limsFillBatch.Filling.ProcessOrder == null)
			{
				return;
			}
			else
			{
				Product product = container.FullProduct;
				string productNumber = limsFillBatch.Filling.ProcessOrder.MaterialNumber;
				
				// A container with no full product, or with a different material than the order,
				// is rejected.
				if (product == null || !product.ProductNumber.Equals(productNumber))
				{
					BabelAppContext.BabelContext.Dialog.Show(this.manager.GetString("LIMS_ERROR_INVALID_PRODUCT", productNumber),
					                                         string.Empty, BabelMessageBoxButtons.OKCancel);
					return;
				}
				
				bool containerChanged = false;
		
				// ValidateCylinder may only warn; it returns false only when over-delivery
				// blocking is active.
				bool validCylinder = this.ValidateCylinder(limsFillBatch, container, product);
				if (validCylinder)
				{
	                string requestedStorageLocation = limsFillBatch.Filling.ProcessOrder.StorageLocation;
	                // Checked only when the order names a storage location.
	                if (!string.IsNullOrEmpty(requestedStorageLocation) && !container.StorageLoc.Equals(requestedStorageLocation))
	                {
	                    // With DELIVER_USE_SAP_STLOC_DET active the mismatch blocks the add;
	                    // otherwise the user may move the container to the requested location.
	                    if (this.session.User.ParameterActive("DELIVER_USE_SAP_STLOC_DET"))
	                    {
	                        BabelAppContext.BabelContext.Dialog.Show(string.Format(this.manager.GetString("ERROR_WRONG_STORAGE_LOCATION"), container.Barcode, container.StorageLocText) + " " 
	                                                                 + string.Format(this.manager.GetString("REQUESTED_IS"), requestedStorageLocation));
	                        return;
	                    }
	                    else
	                    {
	                        BabelDialogResult result = BabelAppContext.BabelContext.Dialog.Show(string.Format(this.manager.GetString("ERROR_WRONG_STORAGE_LOCATION"), container.Barcode, container.StorageLocText) + " "
	                                                                                            + string.Format(this.manager.GetString("CHANGE_TO"), requestedStorageLocation),
	                                                                                            container.Barcode, BabelMessageBoxButtons.YesNo);

	                        if (result != BabelDialogResult.Yes)
	                        {
	                            return;
	                        }
	                        else
	                        {
	                            container.StorageLoc = requestedStorageLocation;
	                            containerChanged = true;
	                        }
	                    }
	                }

					// A changed location must be saved by UpdateContainer before the add; if
					// saving fails, the container is not added.
					if (containerChanged && !this.session.UpdateContainer(container))
					{
	                    return;
					}
					
					limsFillBatch.AddContainer((IBatchable)container);
				}
			}
		}

		private bool ValidateCylinder(LimsFillBatch limsFillBatch, IContainer container, Product product)
		{
			LimsFilling filling = limsFillBatch.Filling;
            // Runs only when FILLING_CHECK_OVERDELIVERY has a non-empty value; the count includes
            // the new container, so 4 filled containers are checked as 5.
            if(!session.User.GetParameterValue("FILLING_CHECK_OVERDELIVERY").Equals(string.Empty))
            {
                if (!filling.ProcessOrder.CheckOverDelivery((filling.Container.Count+1)))
                {
                    BabelAppContext.BabelContext.Dialog.Show(string.Format(this.manager.GetString("DIALOG_PROCESS_ORDER_OVERDELIVERY"), filling.ProcessOrder.ProcessOrderNumber,
                                                                                                Util.StringUtil.QuantityCutZeroDecimals(filling.ProcessOrder.AllowedBookingQuantity)), container.Barcode);
                    // An active parameter blocks the add; a set but inactive one only shows the
                    // message.
                    if (this.session.User.ParameterActive("FILLING_CHECK_OVERDELIVERY"))
                    {
                        return false;
                    }
                }
            }
			return true;
		}
	}
}
