/*
 * Lets the user add cylinders to the bundle held in session.BundleArrangement by scanning or
 * typing their barcodes. Scanner events, the Enter key and the OK button all end in OkClicked. It
 * resolves the barcode through the ContainerScanned workflow, reads the result from
 * session.ScannedCylinder, validates it for masterdata maintenance and passes cylinder and bundle
 * to the MdmArrangeBundleOk workflow. InitData then reloads the bundle from the session and
 * redraws the descriptions and the cylinder count. The Finish button and Escape both leave through
 * CancelClicked.
 */
using System;
using System.Text;
using Vallalor.Babel.View;
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.View.MasterData;

namespace Vallalor.Babel.Action
{
    public class MdmArrangeBundleAction : AContainerAction
    {
        private IMdmArrangeBundleView view;
        /// <summary>
        /// Reloaded from session.BundleArrangement on each InitData and handed to error handling
        /// and to the arrange command in OkClicked; null when the session holds no arrangement.
        /// </summary>
        Bundle bundle = null;


        #region IAction Members

        public override void Navigate(string nextView)
        {
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            this.view = view as IMdmArrangeBundleView;

            BabelContext.Navigator.ActionText = manager.GetString("PALLETIZING_SCAN_CYLINDER_MODULE");
            this.view.BarcodeLabelText = manager.GetString("BARCODE");
            this.view.OverviewLabelText = manager.GetString("DISPLAY_BUNDLE_MODULE");
            this.view.ProductBundleLabelText = manager.GetString("PRODUCT_BUNDLE");
            this.view.ProductBottlesLabelText = manager.GetString("PRODUCT_CYLINDER");
            this.view.MaxQtyBottlesLabelText = manager.GetString("MAXCYLQTY");
            this.view.QtyBottlesLabelText = manager.GetString("CYLQTY");
            this.view.FinishButtonText = manager.GetString("FINISH");
            this.view.OkButtonText = manager.GetString("OK");

            //init data
            this.view.BundleDescription = string.Empty;
            this.view.BottleDescription = string.Empty;
            // Placeholders until InitData fills them; InitData sets the count only when a bundle
            // exists, so it stays "0" without one.
            this.view.QtyBottles = "0";

            //add event handler
            if (this.view.OkButtonClicked == null)
            {
                // Guarded so that repeated Perform calls on the same view register each handler
                // once; Finish shares CancelClicked with Escape.
                this.view.OkButtonClicked += new ButtonClicked(EnterClicked);
                this.view.FinishedButtonClicked += new ButtonClicked(CancelClicked);
            }
            this.view.Barcode = string.Empty;

            this.view.SetInputFocus();

            BabelContext.Navigator.EnterHandler = new EnterActionHandler(EnterClicked); //when the scanner is removed and reconnected, there is no scan event - so the button must be used.
            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);

            //init data for view
            InitData();

            this.view.Show();
        }

        #endregion

        #region private/protected methods

        /// <summary>
        /// Re-arms the scanner, clears the descriptions and hides the maximum quantity before
        /// reloading the bundle, so values of an earlier bundle do not linger when the session
        /// holds none.
        /// </summary>
        private void InitData()
        {
            SetScanner();
            
            bundle = null;

            view.BundleDescription = view.BottleDescription = string.Empty;
            view.MaxQtyBottlesVisible = false;

            bundle = session.BundleArrangement;
            if (bundle != null)
            {
                // The header gets the bundle's container number appended after a space.
                view.OverviewLabelText = manager.GetString("DISPLAY_BUNDLE_MODULE") + " " + bundle.ContainerNumb;

                //Init Product Infos;
                ProductDescription productDesc = null;
                if (bundle.EmptyProduct != null)
                    productDesc = bundle.EmptyProduct.GetProductDescription();

                if (productDesc != null)
                    view.BundleDescription = productDesc.Description;

                // Only the first cylinder's product is shown as the bottle description; the Count
                // check avoids indexing an empty list.
                if (bundle.Cylinder.Count > 0)
                {
                    Cylinder cylinderInDisplay = bundle.Cylinder[0];
                    if (cylinderInDisplay.EmptyProduct != null)
                    {
                        productDesc = cylinderInDisplay.EmptyProduct.GetProductDescription();
                        if (productDesc != null)
                            view.BottleDescription = productDesc.Description;
                    }
                }

                // The count is the number of cylinders in the bundle, e.g. three cylinders display
                // "3".
                view.QtyBottles = bundle.Cylinder.Count.ToString();
            }
        }


        protected void EnterClicked()
        {
            OkClicked(view.Barcode);
            // Cleared once more after processing so the field is empty for the next entry.
            view.Barcode = string.Empty;
        }


        /// <summary>
        /// Scanned barcodes take the same path as typed ones.
        /// </summary>
        protected override void BarcodeScanned(string barcode)
        {
            OkClicked(barcode);
        }

        protected void OkClicked(string barcode)
        {
            // Field and focus are reset first, so the next scan starts on an empty field whatever
            // the outcome.
            view.Barcode = string.Empty;
            view.SetInputFocus();

            //searching container...
            try
            {
                ContainerScannedOperation operation = new ContainerScannedOperation();
                // Asks for the barcode to be resolved as a cylinder; the code below reads the
                // result from session.ScannedCylinder, not from this call.
                ContainerScanned command = new ContainerScanned(operation, barcode, ContainerType.Cylinder, "X", true);
                IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                controller.Process(false);
            }
            catch (EmptyBarcodeException)
            {
                // Each failed lookup re-arms the scanner and returns before InitData, leaving the
                // display as it was; where the comment says the operation shows the dialog, none
                // is added here.
                SetScanner();
                return;
            }
            catch (NoContainerFoundException)
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("OFFLINE_ERROR_NO_CONTAINER_FOR_BARCODE"), barcode));
                SetScanner();
                return;
            }
            catch (WrongContainerTypeException wctE)
            {
                // The message gets the container type actually scanned and the localized word for
                // cylinder.
                BabelContext.Dialog.Show(string.Format(manager.GetString("WRONG_CONTAINERTYPE_SCANNED"), wctE.TypeOfContainer, manager.GetString("CYLINDER")));
                SetScanner();
                return;
            }
            catch (ContainerLockedException)
            {
                //dialog is shown in operation, dont do it here as well
                SetScanner();
                return;
            }
            catch (LegacyMappingException)
            {
                //dialog is shown in operation, dont do it here as well
                SetScanner();
                return;
            }
            catch (WasConnectionErrorException)
            {
                //dialog is shown in operation, dont do it here as well
                SetScanner();
                return;
            }
            catch (Exception ex)
            {
                // This general catch must stay after the specific ones, since C# rejects a catch
                // that an earlier one already covers.
                BabelContext.Dialog.Show(string.Format("unexpected excepion occurs: {0}", ex.Message));
                SetScanner();
                return;
            }

            Cylinder scannedCylinder = session.ScannedCylinder;

            // Without a scanned cylinder nothing is arranged and only the display is refreshed.
            if (scannedCylinder != null)
            {
                //validate
                IValidator validator = ValidatorFactory.Instance.GetValidator(scannedCylinder);
                validator.Validate(Transactions.MasterdataMaintenance);

                try
                {
                    // ErrorsHandled is consulted only when validation found errors; if it returns
                    // false the cylinder is not arranged, but the display is still refreshed.
                    if (!validator.HasErrors || ErrorsHandled(bundle, validator.Errors, Transactions.MasterdataMaintenance, scannedCylinder))
                    {
                        try
                        {
                            MdmArrangeBundleOkOperation operation = new MdmArrangeBundleOkOperation();
                            MdmArrangeBundleOk command = new MdmArrangeBundleOk(operation, scannedCylinder, bundle);
                            IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                            controller.Process(false);
                        }
                        catch (Exception exo)
                        {
                            // Arrange failures are only logged; InitData still runs and shows
                            // whatever the session now holds.
                            log.Error("MdmArrangeBundleAction - OkClicked", exo);
                        }
                    }
                }
                catch (GotoMdmException)
                {
                    // GotoMdmException ends processing without refreshing the display.
                    return;
                }
            }

            InitData();

        }

        public override void CancelClicked()
        {
            // The barcode is cleared in both session and view before stepping back in history.
            session.Barcode = string.Empty;
            view.Barcode = string.Empty;
            BabelContext.Navigator.HistoryStepBack();
        }

        protected void SetScanner()
        {
            // Shorthand used after each scan outcome; it always passes true.
            SetScanner(true);
        }

        #endregion
    }
}
