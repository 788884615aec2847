/*
 * Handles the sorting step where the user picks a new empty product. ChildActionPerform sets the
 * titles and wires the view's product events once. ProductNumberChanged turns an entered product
 * into its mapped empty product for display. ChangeEmptyProductClicked validates the choice, works
 * out the corresponding material number and stores a new ProductRededicationMovement as the
 * scanned deliverable, then moves to the scan-containers view. The scanner is re-enabled after
 * each rejected input and disabled on navigation.
 */
#region Using Directives

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.View;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;

using Vallalor.Babel.BabelAppContext;
#endregion

namespace Vallalor.Babel.Action
{
	public class SortChangeEmptyProductAction : SortCommonAction<ISortChangeEmptyProductView>
	{
		/// <summary>
		/// Fetched again from the context on every SetScanner call.
		/// </summary>
		private IScanner scanner;
		#region Public Methods

		public override void Navigate(string nextView)
		{
			// Disabled before leaving, so scans stop reaching this action's handler while another
			// view is active.
			SetScanner(false);
			base.Navigate(nextView);
		}
		#endregion

        #region Protected Methods
        protected override void ChildActionPerform()
        {
            BabelContext.Navigator.ActionText = manager.GetString("SORT_CHANGE_EMPTY_PRODUCT");

            if (!string.IsNullOrEmpty(view.ProductNumber))
            {
                session.SortingTitle = string.Format(manager.GetString("SORT_TITLE_CHANGE_EMPTY"), view.ProductNumber);
            }

            view.ProductNumberLabelText = manager.GetString("PRODUCT");

            // ChangeEmptyProductClicked is assigned rather than added, and it also marks that
            // wiring is done, so ProductNumberChanged is subscribed only once per view.
            if (view.ChangeEmptyProductClicked == null)
            {
                view.ChangeEmptyProductClicked = new ProductNumberEntered(ChangeEmptyProductClicked);
                view.ProductNumberChanged += new ProductNumberChanged(ProductNumberChanged);
            }

            if (view.ProductNumber.Equals(string.Empty))
            {
                view.ProductDescriptionLabelText = string.Empty;
            }
            else
            {
                // The returned description is ignored here. The call is made for its effects on
                // session.SelectedProduct, the view's product number and the sorting title.
                ProductNumberChanged(view.ProductNumber);
            }
            SetScanner(true);
        }

        protected void SetScanner(bool enabled)
        {
            scanner = BabelAppContext.BabelContext.Scanner;
            // The scan handler is bound again on every call, so this action receives scans even if
            // another action rebound the scanner.
            scanner.SetOnScan(new OnScan(BarcodeScanned));
            scanner.Enable(enabled);
        }

        protected override void BarcodeScanned(string barcode)
        {
            this.view.ProductNumber = barcode;
        }

        /// <summary>
        /// Returns the description to display. A product not flagged empty is replaced by its
        /// mapped empty product when one exists, and the view's number is overwritten to match.
        /// session.SelectedProduct keeps the product originally entered, and an unknown number
        /// returns "--".
        /// </summary>
        protected string ProductNumberChanged(string matNr)
        {
            Product product = session.GetProduct(matNr);
            session.SelectedProduct = product;
            if (product != null)
            {
                if (!product.IsEmpty)
                {
                    Product empty = session.GetProduct(session.ProductMapper.GetEmpty(product.ProductNumber));
                    if (empty != null)
                    {
                        product = empty;
                        view.ProductNumber = product.ProductNumber;
                    }
                }

                session.SortingTitle = string.Format(manager.GetString("SORT_TITLE_CHANGE_EMPTY"), product.ProductNumber);
                return product.GetProductDescription().Description;
            }
            else
            {
                return "--";
            }

        }

        /// <summary>
        /// Validates the entered product and derives the target material number for the
        /// rededication movement.
        /// </summary>
        protected void ChangeEmptyProductClicked(string matNr)
        {
            Product product = null;
            if (matNr.Length == 0)
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_MISSING_MANDATORY_DATA"), manager.GetString("NEW_PRODUCT")));
                SetScanner(true);
                return;
            }

            product = session.GetProduct(matNr);
            // Unknown numbers and products flagged full are rejected.
            if (product == null || product.IsFull)
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_INVALID_NEW_MATERIAL"), matNr));
                SetScanner(true);
                return;
            }

            string newEmpty = string.Empty;
            // For container types "01" and "02", the target comes from the full products mapped to
            // this one. With none, the code falls back to DEFAULT_CONF_MATNR_CYLINDER for "01" or
            // DEFAULT_CONF_MATNR_BUNDLE otherwise. A single match is used directly, and several
            // are offered sorted in a choice dialog with the first preselected. Other types use
            // the product's own number.
            if (product.ContainerType.Equals("01") || product.ContainerType.Equals("02"))
            {
                List<Product> fullProducts = session.ProductMapper.GetFullProducts4Empty(product);
                if (fullProducts.Count == 0)
                {
                    newEmpty = product.ContainerType.Equals("01")
                        ? session.User.GetParameterValue("DEFAULT_CONF_MATNR_CYLINDER")
                        : session.User.GetParameterValue("DEFAULT_CONF_MATNR_BUNDLE");
                }
                else if (fullProducts.Count == 1)
                {
                    newEmpty = fullProducts[0].ProductNumber;
                }
                else
                {
                    List<IMultipleChoiceItem> selection = new List<IMultipleChoiceItem>();
                    foreach (Product item in fullProducts)
                    {
                        selection.Add(item);
                    }

                    selection.Sort(new MultipleChoiceItemSortAscending());

                    IMultipleChoiceItem selectedProduct = BabelAppContext.BabelContext.MultipleChoiceDialog.Show(string.Empty,
                                                                               manager.GetString("DIALOG_SELECT_FULL_PRODUCT"),
                                                                               selection,
                                                                               selection[0],
                                                                               true);
                    // Cancelling the choice dialog aborts without creating a movement.
                    if (selectedProduct == null)
                    {
                        SetScanner(true);
                        return;
                    }

                    newEmpty = (selectedProduct as Product).ProductNumber;    
                }
            }
            else
            {
                newEmpty = product.ProductNumber;
            }

            // An empty target, for example from an unset default parameter, is rejected.
            if (newEmpty.Equals(string.Empty))
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_INVALID_NEW_MATERIAL"), newEmpty));
                SetScanner(true);
                return;
            }

            // If a movement with the same material and target is already loaded, the user may
            // continue with it. On No, a fresh movement replaces it.
            if (session.ScannedDeliverable != null
                && session.ScannedDeliverable is ProductRededicationMovement
                && (session.ScannedDeliverable as ProductRededicationMovement).MatNr.Equals(matNr)
                && (session.ScannedDeliverable as ProductRededicationMovement).CorrespondingMatnr.Equals(newEmpty))
            {
                BabelDialogResult dialogResult;
                dialogResult = BabelContext.Dialog.Show(manager.GetString("ERROR_GOODSMOVEMENT_ALREADY_LOADED"), manager.GetString(""), BabelMessageBoxButtons.YesNo);
                if (dialogResult.Equals(BabelDialogResult.Yes))
                {
                    Navigate("sortScanContainersView");
                    return;
                }
            }

            session.ScannedDeliverable = new ProductRededicationMovement(product, newEmpty);
            Navigate("sortScanContainersView");
        }
        #endregion

	}
}
