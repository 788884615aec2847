/*
 * Picks the product for a delivery container. A container-type button, a customer-property flag
 * and a product number (typed, scanned or searched) together decide what ends up in
 * session.SelectedProduct. Each type or flag change runs ProductChanged, which looks the number
 * up, may swap it for its full or empty counterpart depending on whether a full product is needed,
 * and enables OK only for a matching tracked product. OkClicked stores the choice, or an unknown
 * product for the chosen type, and steps back in the navigation history.
 */
namespace Vallalor.Babel.Action
{
	using System;

	using Vallalor.Babel.BO;
	using Vallalor.Babel.BO.Util;
	using Vallalor.Babel.BabelAppContext;
    using Vallalor.Babel.Session;
	using Vallalor.Babel.View;
	using Vallalor.Babel.Navigation;

	public class DeliverySelectProductClassAction : AContainerAction
    {
		private IDeliverySelectProductClassView view;
        /// <summary>
        /// True only after ProductChanged has accepted the current number; OK then keeps
        /// session.SelectedProduct instead of substituting an unknown product.
        /// </summary>
        private bool validProductSelected = false;
        /// <summary>
        /// Code of the pressed container-type button; it starts at the bottle code, which matches
        /// Perform's call to ClickBottleButton when no search parameters are restored.
        /// </summary>
        private string containerType = "01";

		#region Interface IAction
        public override void Navigate(string nextView)
        {
            SetScanner(false);
            BabelAppContext.BabelContext.Navigator.Call(nextView);
        }

		public override void Perform(IBabelView view)
		{
            this.view = view as IDeliverySelectProductClassView;
            BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("");
			
			// Handlers are attached once per view instance, guarded by the bottle event still
			// being unset.
			if (this.view.BottleButtonActivated == null)
			{
				this.view.BottleButtonActivated += this.BottleButtonActivated;
				this.view.BundleButtonActivated += this.BundleButtonActivated;
                this.view.PalletButtonActivated += this.PalletButtonActivated;
                this.view.IceBoxButtonActivated += this.IceBoxButtonActivated;
                this.view.GenericButtonActivated += this.GenericButtonActivated;
                this.view.OkButtonClicked += this.OkClicked;
				this.view.CancelButtonClicked += this.CancelClicked;
                this.view.PropertyOfCustomerButtonClicked += this.PropertyOfCustomerClicked;
				this.view.ProductNumberChanged += this.ProductChanged;
				this.view.SearchButtonClicked += this.SearchButtonClicked;
			}
			
			BabelAppContext.BabelContext.Navigator.EscapeHandler = this.CancelClicked;
            BabelAppContext.BabelContext.Navigator.EnterHandler = this.OkClicked;
            this.view.Description = string.Empty;
            this.view.Barcode = session.Barcode;
			this.view.OkButtonText = manager.GetString("OK");
			this.view.CancelButtonText = manager.GetString("END");
			this.view.BottleLabelText = manager.GetString("CYLINDER");
			this.view.BundleLabelText = manager.GetString("BUNDLE");
            this.view.IceBoxLabelText = manager.GetString("ICEBIN");
			this.view.PalletLabelText = manager.GetString("PALLET");
            this.view.BatchNumberLabelText = manager.GetString("MANUFBATCH");
            this.view.GenericContainerLabelText = manager.GetString("GENERIC_CONTAINER");
            this.view.CustomerPropertyLabelText = manager.GetString("LABEL_CUSTOMER_PRODUCT");
			this.view.BarcodeLabelText = manager.GetString("BARCODE");
            this.view.SearchButtonText = manager.GetString("SEARCH");
            this.view.ProductNoLabelText = manager.GetString("PRODUCTNR");
			this.view.ContainerTypeLabel = manager.GetString("CONTAINER_TYPE");

			this.view.BatchVisible = false;
			this.view.ValuationVisible = false;
    	    this.view.ProductNumberVisible = true;
			// Pallet and generic choices are hidden whenever a full product is required.
			this.view.PalletGenericVisible = !this.NeedsFull;
			
			// A product already in the session is kept so that InitData can show its number;
			// otherwise the field is cleared.
			if (session.SelectedProduct == null)
			{
				this.view.ProductNumber = string.Empty;
			}
			this.SetScanner(this.view.ProductNumberVisible);

			// Parameters left in the session by SearchButtonClicked before it went to the search
			// view restore the previous type and property selection on return.
			if (session.ActualProductSearchParameter != null)
			{
				this.view.SetProductSearchParameter(session.ActualProductSearchParameter);
			}
			else
			{
				this.view.ClickBottleButton();
			    this.view.CustomerPropertyIsChecked = false;
			}
			
			this.InitData();
			this.view.Show();
		}
		#endregion

		/// <summary>
		/// Shows the batch field for batch-managed products, or else the valuation field for
		/// split-valuation ones; batch wins when both apply.
		/// </summary>
		protected void InitData()
	{
		if (session.SelectedProduct != null)
		{
			this.view.ProductNumber = session.SelectedProduct.ProductNumber;
			this.view.BatchNumber = string.Empty;
			this.view.InhouseChecked = true;
			if (session.SelectedProduct.IsBatchManaged)
			{
				this.view.BatchVisible = true;
			}
			else if (session.SelectedProduct.IsSplitValuation)
			{ 
				this.view.ValuationVisible = true;
			}
			else
			{
				this.view.ValuationVisible = false;
				this.view.BatchVisible = false;
			}
		}
		else
		{
			this.view.ProductNumber = string.Empty;
		}
	}

		#region View-Event-Handler
		/// <summary>
		/// Each type button stores its code and re-checks the current number against the new type.
		/// </summary>
		protected void BottleButtonActivated()
		{
			this.containerType = "01";
			ProductChanged();
		}
		
		protected void BundleButtonActivated()
		{
			this.containerType = "02";
			ProductChanged();
		}
		
		protected void PalletButtonActivated()
		{
			this.containerType = "03";
            ProductChanged();
		}
		
		protected void IceBoxButtonActivated()
		{
			this.containerType = "04";
			ProductChanged();
		}

        protected void GenericButtonActivated()
        {
            this.containerType = "05";
			ProductChanged();
        }

        protected void PropertyOfCustomerClicked()
        {
            this.ProductChanged();
        }

        protected void OkClicked()
		{
			if (this.view.OkEnabled)
			{
				// A visible batch field must hold non-blank text before OK can proceed.
				if (this.view.BatchVisible && this.view.BatchNumber.Trim().Equals(string.Empty))
				{
					BabelAppContext.BabelContext.Dialog.Show(this.manager.GetString("ENTER_BATCH"));
					return;
				}

				// Without an accepted product, an unknown product for the chosen type and property
				// flag is used; if none is returned, the action stays open.
				if (!this.validProductSelected)
				{
					session.SelectedProduct = Product.getUnknownProduct(this.containerType, this.view.CustomerPropertyIsChecked);
					if (session.SelectedProduct == null)
					{
						return;
					}
				}
				session.BatchNumber = this.view.BatchNumber;
				// Returns to the previous view rather than navigating by name.
				BabelAppContext.BabelContext.Navigator.HistoryStepBack();
			}
		}
		
        /// <summary>
        /// A scan only fills the product number field; it does not press OK.
        /// </summary>
        protected override void BarcodeScanned(string barcode)
        {
            this.view.ProductNumber = barcode;
            SetScanner(true);
        }

		public override void CancelClicked()
		{
			// The selection is cleared before the base cancel runs, so the calling view sees no
			// product chosen.
			session.SelectedProduct = null;
			base.CancelClicked();
		}

        /// <summary>
        /// With the dialog available, its result is returned directly; otherwise the parameters go
        /// into the session, the search view takes over, and an empty string is returned.
        /// </summary>
        protected string SearchButtonClicked()
        {
            if (BabelAppContext.BabelContext.ProductSearchDialog.IsAvailable)
            {
                string productType = this.containerType;
                bool isOwned = this.view.CustomerPropertyIsChecked;
                // The ice box code "04" never asks for full products, even in a claim.
                bool isFull = this.NeedsFull && !this.containerType.Equals("04");
                bool ignoreTrackingType = true;
                bool hideUnreturnable = false;

                return BabelAppContext.BabelContext.ProductSearchDialog.Find(productType, isOwned, isFull, ignoreTrackingType, hideUnreturnable);
            }
            else
            {
                session.ActualProductSearchParameter = new ProductSearchParameter(this.containerType, this.view.CustomerPropertyIsChecked, this.NeedsFull && !this.containerType.Equals("04"));
                this.Navigate("deliverySearchProductView");
                return string.Empty;
            }
        }

        protected void ProductChanged()
        {
            // Every derived field is reset first, so a rejected number leaves no stale
            // description, batch or enabled OK.
            this.view.Description = string.Empty;
            this.view.BatchNumber = string.Empty;
            this.view.OkEnabled = false;
            this.view.BatchVisible = false;
            this.view.ValuationVisible = false;

            this.validProductSelected = false;
            // With SEPARATE_UNKNOWN_CONTAINER active outside claims, the number field is hidden
            // and OK is enabled at once, so OK can go on with an unknown product.
            if (this.session.User.ParameterActive("SEPARATE_UNKNOWN_CONTAINER") && !this.NeedsFull)
            {
                this.view.ProductNumberVisible = false;
                this.view.OkEnabled = true;
            }

            Product selectedProduct = session.GetProduct(this.view.ProductNumber);
            session.SelectedProduct = selectedProduct;
            
            if (selectedProduct != null)
            {
                ProductMapper mapper = this.session.ProductMapper;
                Product possibleProduct = null;

                // Pallets and ice bins map to themselves; for other products the mapper gives the
                // empty form of a full product or the full form of an empty one.
                if (selectedProduct.IsPallet || selectedProduct.IsIceBin)
                {
                    possibleProduct = selectedProduct;
                }
                else
                {
                    string possiblePNr = selectedProduct.IsFull ? mapper.GetEmpty(selectedProduct.ProductNumber) : mapper.GetFull(selectedProduct.ProductNumber);
                    possibleProduct = session.GetProduct(possiblePNr);
                }
                
                // Continues when a counterpart exists, or during a claim for a configurable
                // product that is not an ice bin, even without a counterpart.
                if (possibleProduct != null || (this.NeedsFull && selectedProduct.IsConfigurable && !selectedProduct.IsIceBin))
                {
                    // Swaps to the counterpart when its fullness differs from what is needed; for
                    // example, in a claim an empty cylinder number is replaced by its full product
                    // and the field is updated. Ice bins enter this branch too, but their
                    // counterpart is themselves.
                    if (possibleProduct != null && (this.NeedsFull != selectedProduct.IsFull || selectedProduct.IsIceBin))
                    {
                        selectedProduct = possibleProduct;
                        session.SelectedProduct = selectedProduct;

                        if (!this.view.ProductNumber.Equals(selectedProduct.ProductNumber))
                        {
                            this.view.ProductNumber = selectedProduct.ProductNumber;
                        }
                    }

                    // Accepted only if ownership matches the checkbox, the type code matches the
                    // pressed button and the product is tracked; otherwise OK stays disabled.
                    if (selectedProduct.IsCustomerOwned == this.view.CustomerPropertyIsChecked 
                         && this.containerType.Equals(selectedProduct.ContainerType)
                         && selectedProduct.IsTracked)
                    {
                        this.view.Description = selectedProduct.GetProductDescription().Description;
                        this.view.OkEnabled = true;
                        this.validProductSelected = true;

                        // Batch or valuation entry is offered only when a full product is needed.
                        if (this.NeedsFull)
                        {
                            if (selectedProduct.IsBatchManaged)
                            {
                                this.view.BatchVisible = true;
                            }
                            else if (selectedProduct.IsSplitValuation)
                            {
                                this.view.ValuationVisible = true;
                            }
                        }
                    }
                }
            }

            this.view.SetInputFocus();
        }
        #endregion

        /// <summary>
        /// True for online and offline delivery claim transactions, which require full products.
        /// </summary>
        private bool NeedsFull
        {
            get { return (session.Transaction.Transaction == Transaction.Transactions.OnlineDeliveryClaim || session.Transaction.Transaction == Transaction.Transactions.OfflineDeliveryClaim); }
        }
	}
}
