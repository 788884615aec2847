/*
 * Collects the header data for a new delivery, validates it and creates the delivery through a
 * workflow. Perform labels the form, hooks up the button, Enter and Escape handlers, sets which
 * fields are shown or required, then calls InitData and shows the view. InitData builds the list
 * of sales document types from the online state, user parameters and credentials, and fills the
 * fields from the user and session. OkClicked checks the input, maps the chosen document type onto
 * the type and sales office actually sent, runs the CreateDelivery workflow and picks the next
 * view from the resulting delivery. ecSalesOffice is written by InitData and read by OkClicked.
 * session.ActualSalesOffice carries the entered office from Navigate to the next InitData.
 */
using System;

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Action to create a delivery
    /// </summary>
    public class DeliveryCreateDeliveryAction : AContainerAction
    {
        /// <summary>
        /// Reference to the view
        /// </summary>
        protected Vallalor.Babel.View.IDeliveryCreateDeliveryView view = null;

        // Sales office to be used for Exchange with Cash orders
        private string ecSalesOffice;

        #region AAction implementation
        /// <see cref="AAction.Navigate"/>
        /// <summary>
        /// Stores the temporarily used sales office for use in further views 
        /// and calls navigates to a view
        /// </summary>
        /// <param name="nextView">the view to call for navigation</param>
        public override void Navigate(string nextView)
        {
            // The scanner is turned off before leaving this view. The office stored below is what
            // InitData shows on the next visit, because InitData only falls back to the user's
            // VkBur when the session value is null or empty.
            SetScanner(false);

            // store the temporarily used sales office for use in further views
            session.ActualSalesOffice = GetViewSalesOffice();

            // now call the action
            Vallalor.Babel.BabelAppContext.BabelContext.Navigator.Call(nextView);
        }

        /// <see cref="IAction.Perform"/>
        public override void Perform(Vallalor.Babel.View.IBabelView view)
        {
            // The cast gives null for any other view type, and every later access through
            // this.view would then throw, so callers must pass an IDeliveryCreateDeliveryView.
            this.view = view as Vallalor.Babel.View.IDeliveryCreateDeliveryView;

            Vallalor.Babel.BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("DELIVERY_INFO");

            // Each label text is fetched from the resource manager by key on every Perform, so the
            // form always shows the texts of the current resource set.
            this.view.CustomerNoLabelText = manager.GetString("CUSTOMERNUMBER");
            this.view.PlantLabelText = manager.GetString("PLANT");
            this.view.SalesOrganisationLabelText = manager.GetString("SALES_ORGANISATION");
            this.view.SalesOfficeLabelText = manager.GetString("SALES_OFFICE");
            this.view.DistributionChannelLabelText = manager.GetString("VTWEG");
            this.view.DivisionLabelText = manager.GetString("DIVISION");
            this.view.SalesDocumentTypeLabelText = manager.GetString("SALES_DOCUMENT_TYPE");
            this.view.CustomerPoDateLabelText = manager.GetString("CUSTOMER_ORDER_DATE");
            this.view.CustomerPoNumberLabelText = manager.GetString("CUSTOMER_ORDER_NUMBER");
            this.view.VehicleIdLabelText = manager.GetString("VEHICLE_ID");
            this.view.DriverIdLabelText = manager.GetString("DRIVER_ID");
            this.view.DriverNameLabelText = manager.GetString("DRIVER_NAME");
            this.view.OkButtonText = manager.GetString("OK");

            // Set event handlers
            if (this.view.SearchCustomerButtonClicked == null)
            {
                // The null check stops both handlers from being added a second time when the same
                // view instance is performed again; without it a click would run OkClicked or the
                // search once for every earlier visit.
                this.view.SearchCustomerButtonClicked
                     += new Vallalor.Babel.View.ButtonClicked(SearchCustomerClicked);
                this.view.OkButtonClicked
                    += new Vallalor.Babel.View.ButtonClicked(OkClicked);
            }

            // Escape and Enter handlers are assigned, not added, so each Perform replaces whatever
            // handlers the navigator held before; Enter runs the same OkClicked as the OK button.
            Vallalor.Babel.BabelAppContext.BabelContext.Navigator.EscapeHandler
                = new Vallalor.Babel.Navigation.EscapeActionHandler(CancelClicked);

            Vallalor.Babel.BabelAppContext.BabelContext.Navigator.EnterHandler
                = new Vallalor.Babel.Navigation.EnterActionHandler(OkClicked);

            // decide if customer number should be a combo
            this.view.CustomerIsCombo = !session.BabelIsOnline;

            // decide if 'search' button should be available
            this.view.SearchCustomerVisible = session.BabelIsOnline;

            // allow input
            this.view.CustomerIsEnabled = true;

            // set data entry access
            // Vehicle Id
            this.view.VehicleIdVisible = session.User.ComposedParameterActive("DELIVER_ENTER_VEHICLE_ID", 36);
            // All six flags query the same parameter name with a different number each; the
            // numbers are passed unchanged, and 09 and 08 are ordinary decimal literals in C#.
            // OkClicked only enforces a field that is both visible and mandatory.
            this.view.DriverIdVisible = session.User.ComposedParameterActive("DELIVER_ENTER_VEHICLE_ID", 18);
            this.view.DriverNameVisible = session.User.ComposedParameterActive("DELIVER_ENTER_VEHICLE_ID", 09);

            this.view.VehicleIdMandatory = session.User.ComposedParameterActive("DELIVER_ENTER_VEHICLE_ID", 32);
            this.view.DriverIdMandatory = session.User.ComposedParameterActive("DELIVER_ENTER_VEHICLE_ID", 16);
            this.view.DriverNameMandatory = session.User.ComposedParameterActive("DELIVER_ENTER_VEHICLE_ID", 08);

            this.view.DivisionReadonly = session.User.ParameterActive("DELIVER_ON_SPART_LEVEL");

            // Focus is set before InitData fills the fields and before the view is shown.
            this.view.SetInputFocus();
            // initialise view data
            InitData();

            // now show the view
            this.view.Show();
        }
        #endregion

        #region private implementation

        /// <summary>
        /// Initialises the view data
        /// </summary>
        protected virtual void InitData()
        {
            // An office stored by Navigate survives between visits; only a null or empty session
            // value is replaced by the user's VkBur.
            if (String.IsNullOrEmpty(session.ActualSalesOffice))
            {
                // initialise the sales office
                session.ActualSalesOffice = session.User.VkBur;
            }

            // Reset on every initialisation so OkClicked never uses an office read for an earlier
            // user configuration; it is filled again only when online with ALLOW_CASH_SALES
            // active.
            ecSalesOffice = string.Empty;

            // init sales document types
            view.ClearSalesDocumentTypes();

            Vallalor.Babel.BO.SalesDocumentType salesDocumentType
                = new Vallalor.Babel.BO.SalesDocumentType("01");

            view.AddSalesDocumentType(salesDocumentType);

            view.SalesDocumentType = salesDocumentType;

            // only if BabelOnline
            if (session.BabelIsOnline &&
                session.User.ParameterActive("ALLOW_CASH_SALES"))
            {
                // Example: an online user with ALLOW_CASH_SALES, a non-empty
                // DELIVERY_EC_SALES_OFFICE and ALLOW_RETURN_EMPTIES, but no other permissions,
                // ends up with the list 01, 06, 66, 11, 02.
                salesDocumentType = new Vallalor.Babel.BO.SalesDocumentType("06");
                view.AddSalesDocumentType(salesDocumentType);

                ecSalesOffice = session.User.GetParameterValue("DELIVERY_EC_SALES_OFFICE");
                if (!string.Empty.Equals(ecSalesOffice))
                {
                    // "66" appears only when an EC sales office is configured; OkClicked sends it
                    // as "06" together with that stored office.
                    salesDocumentType = new Vallalor.Babel.BO.SalesDocumentType("66");
                    view.AddSalesDocumentType(salesDocumentType);
                }
            }

            if (session.BabelIsOnline &&
                session.User.ParameterActive("ALLOW_RETURN_EMPTIES"))
            {
                salesDocumentType = new Vallalor.Babel.BO.SalesDocumentType("11");
                view.AddSalesDocumentType(salesDocumentType);
            }

            if (session.BabelIsOnline &&
                session.User.ParameterActive("ALLOW_BLANK_VOUCHERS"))
            {
                salesDocumentType = new Vallalor.Babel.BO.SalesDocumentType("09");
                view.AddSalesDocumentType(salesDocumentType);
            }

            // "13" and "14" depend on transaction rights in the user's credentials rather than on
            // user parameters like the entries above.
            if (session.BabelIsOnline && session.User.Credentials.IsValidTransaction(Vallalor.Babel.Transaction.Transactions.OnlineDeliveryCreateFreeOfCharge))
            {
                salesDocumentType = new Vallalor.Babel.BO.SalesDocumentType("13");
                view.AddSalesDocumentType(salesDocumentType);
            }

            if (session.BabelIsOnline && session.User.Credentials.IsValidTransaction(Vallalor.Babel.Transaction.Transactions.OnlineDeliveryCreateWithTransport))
            {
                salesDocumentType = new Vallalor.Babel.BO.SalesDocumentType("14");
                view.AddSalesDocumentType(salesDocumentType);
            }

            // "02" is always appended last, so an offline user gets exactly "01" and "02".
            salesDocumentType = new Vallalor.Babel.BO.SalesDocumentType("02");
            view.AddSalesDocumentType(salesDocumentType);

            // Replaces the provisional "01" selection made above with the user's default type.
            view.SalesDocumentType = session.User.DefaultSalesDocumentType;

            view.CustomerNumber = String.Empty;
            view.SalesOrganisation = session.User.VkOrg;
            view.SalesOffice = session.ActualSalesOffice;
            view.Plant = session.Plant.Werks;
            view.DistributionChannel = session.User.VtWeg;
            view.Division = session.User.SpArt;
            if (view.Division.Equals(String.Empty))
            {
                // this division is used by GM deliveries only
                // needs to be rethought when a user is switching
                // to GM or selecting a GM report
                view.Division = "99";
            }
            view.CustomerPoNumber = String.Empty;
            view.CustomerPoDate = String.Empty;
            view.VehicleId = String.Empty;
            view.DriverId = String.Empty;
            view.DriverName = String.Empty;
            // Since Perform sets CustomerIsCombo to the opposite of BabelIsOnline, the scanner is
            // switched on here only in online mode.
            this.SetScanner(!view.CustomerIsCombo);
        }

        /// <summary>
        /// Handles 'search customer clicked'
        /// </summary>
        protected void SearchCustomerClicked()
        {
            // The search runs with the typed customer number and an empty second argument. If the
            // user aborts, the field keeps its value and only the focus is reset; other exceptions
            // are not caught here and reach the caller.
            try
            {
                // search for a customer only
                Vallalor.Babel.Workflow.Operation.SearchCustomerOperation operation;

                operation = new Vallalor.Babel.Workflow.Operation.SearchCustomerOperation();

                Vallalor.Babel.Workflow.Command.ICommand command;

                command = new Vallalor.Babel.Workflow.Command.SearchCustomer(operation, view.CustomerNumber, String.Empty);

                Vallalor.Babel.Workflow.IWorkflowController controller;

                controller = Vallalor.Babel.BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                controller.Process();
            }
            catch (Vallalor.Babel.Workflow.Operation.Exceptions.ActionAbortedException)
            {
                // search aborted
                // set the focus and exit
                view.SetInputFocus();
                return;
            }

            // overwrite values from dialog
            view.CustomerNumber = Vallalor.Babel.Util.StringUtil.CutLeadingZeros(session.FoundCustomerNumber);
        }

        /// <summary>
        /// Handles 'ok clicked'
        /// </summary>
        protected virtual void OkClicked()
        {
            // check some additional rules
            if (view.CustomerNumber.Equals(String.Empty))
            {
                // error dialog
                Vallalor.Babel.BabelAppContext.BabelContext.Dialog.Show(manager.GetString("ERROR_INVALID_CUSTOMERNUMBER"));
                return;
            }

            // Trimming makes whitespace-only input count as missing: with VehicleId "   ", and
            // VehicleIdVisible and VehicleIdMandatory both true, the ERROR_MISSING_DATA dialog is
            // shown and nothing is created.
            if ((view.VehicleIdVisible && view.VehicleIdMandatory && view.VehicleId.Trim().Equals(String.Empty)) ||
                (view.DriverIdVisible && view.DriverIdMandatory && view.DriverId.Trim().Equals(String.Empty)) ||
                (view.DriverNameVisible && view.DriverNameMandatory && view.DriverName.Trim().Equals(String.Empty)))
            {
                // error dialog
                Vallalor.Babel.BabelAppContext.BabelContext.Dialog.Show(manager.GetString("ERROR_MISSING_DATA"));
                return;
            }

            // now convert date
            if (!view.CustomerPoDate.Equals(String.Empty))
            {
                // try to convert
                try
                {
                    // A non-empty PO date is written back to the view in converted form before the
                    // command reads it; on a format error the date is shown, the scanner is
                    // re-enabled and no delivery is created.
                    view.CustomerPoDate = Vallalor.Babel.Util.StringUtil.ConvertDate(view.CustomerPoDate);
                }
                catch (Vallalor.Babel.Exceptions.WrongDateFormatException wdfe)
                {
                    // no action
                    Vallalor.Babel.BabelAppContext.BabelContext.Dialog.Show(manager.GetString("WRONG_DATE_FORMAT") + ": " + wdfe.Date);
                    log.Debug("DeliveryCreateDeliveryAction - invalid CustomerPoDate", wdfe);
                    SetScanner(true);
                    return;
                }
            }

            try
            {
                // create the delivery creation command
                Vallalor.Babel.Workflow.Operation.CreateDeliveryOperation operation;

                operation = new Vallalor.Babel.Workflow.Operation.CreateDeliveryOperation();

                // Trace: with "66" selected the command receives "06" and ecSalesOffice instead of
                // the view's office; with "13" it receives "01"; any other type is sent unchanged
                // with the upper-cased office from the view.
                string sdt = view.SalesDocumentType.Type;
                string salesOffice = GetViewSalesOffice();

                // handle EC
                if (view.SalesDocumentType.Type.Equals("66"))
                {
                    // replace with real sales document type
                    sdt = "06";
                    // use sales office from config
                    salesOffice = ecSalesOffice;
                }
                else if (view.SalesDocumentType.Type.Equals("13"))
                {
                    // replace with real sales document type
                    sdt = "01";
                }

                // The free-of-charge flag is computed from the view's selected type, not from sdt,
                // because sdt has already been rewritten from "13" to "01".
                Vallalor.Babel.Workflow.Command.ICommand command =
                    new Vallalor.Babel.Workflow.Command.CreateDelivery(operation,
                    true,
                    view.CustomerNumber,
                    view.Plant,
                    view.SalesOrganisation,
                    view.DistributionChannel,
                    view.Division,
                    sdt,
                    salesOffice,
                    view.CustomerPoNumber,
                    view.CustomerPoDate,
                    (view.SalesDocumentType.Type.Equals("13")), view.VehicleId, view.DriverId, view.DriverName);

                Vallalor.Babel.Workflow.IWorkflowController controller =
                    Vallalor.Babel.BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);

                // After a successful run the code below reads session.SelectedDelivery to pick the
                // next view, so the workflow has to leave the created delivery there.
                controller.Process();
            }
            catch (Vallalor.Babel.Workflow.Operation.Exceptions.InvalidCustomerNumberException cnfe)
            {
                //no action
                if (cnfe.Message != string.Empty)
                    Vallalor.Babel.BabelAppContext.BabelContext.Dialog.Show(cnfe.Message);
                // Every failure path re-enables the scanner and stays on this view; the customer
                // error dialog appears only when the exception carries a non-empty message.
                SetScanner(true);
                return;
            }
            catch (Vallalor.Babel.Workflow.Operation.Exceptions.ActionAbortedException)
            {
                // no action
                SetScanner(true);
                return;
            }
            catch (Exception e)
            {
                // Any other exception is only logged; the user stays on the form with the scanner
                // on and can try again.
                log.Error("DeliveryCreateDeliveryAction - OkClicked", e);
                SetScanner(true);
                return;
            }

            // if claim or BV go to claim handling
            if (session.SelectedDelivery.IsClaim ||
                session.SelectedDelivery.IsBlankVoucher)
            {
                // navigate to 'enter data for blank vourchers and empties'
                Navigate("deliveryEnterClaimDataView");
            }
            else
            {
                // navigate to 'delivery selection'
                Navigate("deliveryMainView");
            }
        }

        /// <see cref="AContainerAction.BarcodeScanned"/>
        protected override void BarcodeScanned(string barcode)
        {
            // With SCAN_CONTAINER4CUSTOMER_NO active the barcode is looked up as a container with
            // autodetection; otherwise the raw barcode becomes the customer number. In both
            // branches the scanner is switched on again afterwards.
            if (session.User.ParameterActive("SCAN_CONTAINER4CUSTOMER_NO"))
            {
                log.Debug("Barcode 4 customer scanned: " + barcode);
                try
                {
                    // try to find a container, pallet or lock   
                    // obtain container data
                    Vallalor.Babel.Workflow.Operation.ContainerScannedOperation operation;

                    operation = new Vallalor.Babel.Workflow.Operation.ContainerScannedOperation();

                    Vallalor.Babel.Workflow.Command.ContainerScanned command;

                    // always trigger autodetect
                    command = new Vallalor.Babel.Workflow.Command.ContainerScanned(operation,
                        barcode,
                        Vallalor.Babel.BO.ContainerType.None,
                        "X",
                        true);

                    Vallalor.Babel.Workflow.IWorkflowController controller;

                    // now process
                    controller = Vallalor.Babel.BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);

                    controller.Process(false);

                    // prefer the lock number, fall back to the customer number
                    view.CustomerNumber = session.ScannedContainer.LockNumber;
                    // The lock number is preferred; only when it is empty is the container's
                    // customer number used. If any step throws, the customer field keeps whatever
                    // it held before.
                    if (view.CustomerNumber.Equals(string.Empty))
                    {
                        view.CustomerNumber = session.ScannedContainer.CustomerNumber;
                    }
                }
                catch (Exception) { }
            }
            else
            {
                // set to view
                view.CustomerNumber = barcode;
            }

            // not handled here, so switch the scanner on again
            SetScanner(true);
        }

        /// <summary>
        /// Gets the sales office of the view in upper case
        /// </summary>
        private string GetViewSalesOffice()
        {
            // A null office becomes an empty string, any other value is upper-cased, for example
            // "ab12" becomes "AB12"; both Navigate and OkClicked use this value.
            return ((view.SalesOffice != null) ? view.SalesOffice.ToUpper() : String.Empty);
        }

        #endregion
    }
}
