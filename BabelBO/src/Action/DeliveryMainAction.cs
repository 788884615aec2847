/*
 * Drives the main screen for the session's selected delivery. Perform sets labels according to the
 * delivery kind: Gm deliveries with a cost center or a production order, or customer deliveries.
 * It attaches the button handlers once and decides which buttons are visible; ShowDetails then
 * fills the fields and colors the buttons from item quantities. Deliver, return, claim and extra
 * services each set the session transaction type for online or offline, start an undo transaction,
 * add the delivery to it and navigate. Finishing may first go to printing when an e-signature is
 * required, and leaving online asks the user before ending through CancelClicked.
 */
using System;
using System.Linq;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Action
{
    public class DeliveryMainAction : AbstractAction
    {
        #region fields

        /// <summary>
        /// Protected, so subclasses overriding ShowDetails or ClaimClicked can use it; set in
        /// Perform by an `as` cast.
        /// </summary>
        protected IDeliveryMainView view;

        #endregion

        #region methods

        public override void Navigate(string nextView)
        {
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            this.view = view as IDeliveryMainView;
            // If reading SalesDocumentType throws for any reason, the text stays empty and the
            // customer details title below is used instead.
            string actionText = string.Empty;
            try
            {
                actionText = session.SelectedDelivery.SalesDocumentType.ToString();
            }
            catch
            {
            }
            if (actionText.Equals(string.Empty))
            {
                actionText = manager.GetString("MODHEAD_CUSTOMER_DETAILS");
            }
            BabelContext.Navigator.ActionText = actionText;

            this.view.DeliveryNumberLabelText = manager.GetString("DELIVERYNUMBER");
            // For Gm deliveries the name and address labels depend on cost center or production
            // order; a production order sets no address label, and a Gm delivery of neither kind
            // keeps both labels unchanged.
            if (session.SelectedDelivery.IsGmDelivery)
            {
                if (session.SelectedDelivery.IsCostCenter)
                {
                    this.view.NameLabelText = manager.GetString("COSTCENTER_ID");
                    this.view.AddressLabelText = manager.GetString("COSTCENTER");
                }
                else if (session.SelectedDelivery.IsProductionOrder)
                {
                    this.view.NameLabelText = manager.GetString("PRODUCTION_ORDER");
                }

                this.view.ReturnButtonText = manager.GetString("RETURN_EMPTY");
                this.view.ClaimButtonText = manager.GetString("RETURN_FULL");
            }
            else
            {
                this.view.NameLabelText = manager.GetString("CUSTOMERDETAILS_LABEL_NAME");
                this.view.AddressLabelText = manager.GetString("CUSTOMERDETAILS_LABEL_ADRESS");
                this.view.ClaimButtonText = manager.GetString("CUSTOMERDETAILS_BUTTON_CLAIMS");
                this.view.ReturnButtonText = manager.GetString("CUSTOMERDETAILS_BUTTON_RETURN");
            }
            this.view.CustomerNoLabelText = manager.GetString("CUSTOMERDETAILS_LABEL_CUSTOMERNUMBE");
            this.view.DeliveryDateLabelText = manager.GetString("CUSTOMERDETAILS_LABEL_DELIVERYDATE");
            this.view.DeliveryButtonText = manager.GetString("CUSTOMERDETAILS_BUTTON_DELIVER");
            this.view.FinishDeliveryButtonText = manager.GetString("CUSTOMERDETAILS_BUTTON_COMPLETE");
            this.view.PrintNoteButtonText = manager.GetString("CUSTOMERDETAILS_BUTTON_PRINT");
            this.view.SpecialServicesButtonText = manager.GetString("CUSTOMERDETAILS_BUTTON_SPECIAL");
            this.view.HeaderTextButtonText = manager.GetString("DELIVERY_HEADER_TEXT");
            // The button label changes, but the click goes to OtherDeliveryClicked in both cases,
            // which checks AllowsSuspension again.
            if (AllowsSuspension())
            {
                this.view.OtherDeliveryButtonText = manager.GetString("CUSTOMERDETAILS_BUTTON_SUSPEND");
            }
            else
            {
                this.view.OtherDeliveryButtonText = manager.GetString("END");
            }

            // One null check stands for all eight handlers, since they are always attached
            // together here; a reused view keeps the ones it has.
            if (this.view.OtherDeliveryClicked == null)
            {
                this.view.OtherDeliveryClicked += new ButtonClicked(OtherDeliveryClicked);
                this.view.ReturnClicked += new ButtonClicked(ReturnClicked);
                this.view.DeliverClicked += new ButtonClicked(DeliverClicked);
                this.view.FinishDeliveryClicked += new ButtonClicked(FinishDelivery);
                this.view.ClaimClicked += new ButtonClicked(ClaimClicked);
                this.view.ExtraServicesClicked += new ButtonClicked(ExtraServicesClicked);
                this.view.PrintNoteClicked += new ButtonClicked(PrintNote);
                this.view.HeaderTextClicked += new ButtonClicked(HeaderTextClicked);
            }

            // Escape and Enter both lead to OtherDeliveryClicked, so Enter never delivers or
            // finishes.
            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(OtherDeliveryClicked);
            BabelContext.Navigator.EnterHandler = new EnterActionHandler(OtherDeliveryClicked);

            this.view.DeliverButtonVisible = session.SelectedDelivery.AllowsDeliver;
            this.view.ReturnButtonVisible = session.SelectedDelivery.AllowsReturns;
            // Online, Sdo and cash sales deliveries never get the claim button, whatever
            // AllowsClaims says.
            if (session.BabelIsOnline && (session.SelectedDelivery.IsSdo || session.SelectedDelivery.IsCashSales))
            {
                this.view.ClaimButtonVisible = false;
            }
            else
            {
                this.view.ClaimButtonVisible = session.SelectedDelivery.AllowsClaims;
            }

            // Besides AllowsExtraServices, some service must exist: online either list counts,
            // offline only the offline list. Example: online with 0 online and 2 offline services
            // gives visible; offline with 0 offline and 3 online gives hidden.
            this.view.ExtraServiceButtonVisible = session.SelectedDelivery.AllowsExtraServices && ((session.BabelIsOnline && (session.OnlineExtraServices.Values.Count > 0 || session.OfflineExtraServices.Count > 0)) || (!session.BabelIsOnline && session.OfflineExtraServices.Count > 0));
            this.view.PrintButtonVisible = true;
            // Never shown for replenishment; otherwise shown for a new delivery whose customer has
            // default texts, or for any delivery that already has header text.
            this.view.HeaderTextButtonVisible = (!session.SelectedDelivery.IsReplenishment && ((session.SelectedDelivery.IsNew && HasCustomerHeaderTexts()) || session.SelectedDelivery.HasHeaderText));
            // Numbers beginning with "." are hidden; Number must not be null here.
            this.view.DeliveryNumberVisible = !session.SelectedDelivery.Number.StartsWith(".");
            if (session.SelectedDelivery.IsClaim)
            {
                session.SelectedClaim = session.SelectedDelivery;
            }
            // A Gm delivery of neither kind leaves both flags as an earlier Perform set them.
            if (session.SelectedDelivery.IsGmDelivery)
            {
                if (session.SelectedDelivery.IsCostCenter)
                {
                    this.view.DeliverCostcenter = true;
                    this.view.DeliverProductionOrder = false;
                }
                else if (session.SelectedDelivery.IsProductionOrder)
                {
                    this.view.DeliverProductionOrder = true;
                    this.view.DeliverCostcenter = false;
                }
            }
            else
            {
                this.view.DeliverProductionOrder = false;
                this.view.DeliverCostcenter = false;
            }
            // Each time the screen opens, the selected product is cleared, and online the current
            // stock is reset too.
            if (session.BabelIsOnline)
            {
                session.CurrentStock.Reset();
            }
            session.SelectedProduct = null;
            // Details and button colors are filled after the view is shown; OtherDeliveryClicked
            // calls ShowDetails again to redraw the screen when the user stays.
            this.view.Show();
            ShowDetails();
        }

        /// <summary>
        /// Gm deliveries get today's date in SAP format. Other deliveries show their stored date,
        /// after which the delivery's own date is set to today. Online with ONLINEDELI_USE_WADAT,
        /// both the field and the delivery get the session's Wadat value instead. FinishDelivery
        /// later passes delivery.DeliveryDate on.
        /// </summary>
        protected virtual void ShowDetails()
        {
            Delivery delivery = session.SelectedDelivery;
            if (delivery != null)
            {
                if (delivery.IsGmDelivery)
                {
                    delivery.DeliveryDate = StringUtil.GetSapDateString(DateTime.Now);
                    view.DeliveryDate = delivery.DeliveryDate;

                    if (delivery.IsCostCenter)
                    {
                        view.Name1 = delivery.Costcenter.Id;
                        view.Stras = delivery.Costcenter.Name;
                    }
                    else if (delivery.IsProductionOrder)
                    {
                        view.Name1 = delivery.ProductionOrder.Id;
                    }
                }
                else
                {
                    view.DeliveryNumber = delivery.Number;
                    view.DeliveryDate = delivery.DeliveryDate;
                    delivery.DeliveryDate = StringUtil.GetSapDateString(DateTime.Now);
                    if (session.BabelIsOnline)
                    {
                        if (session.User.ParameterActive("ONLINEDELI_USE_WADAT"))
                        {
                            delivery.DeliveryDate = view.DeliveryDate = session.GetDeliveryWadat(delivery);
                        }
                    }

                    // Without a ship-to contact all four fields are cleared, so values of an
                    // earlier delivery are not left on screen; zip and city are joined by a dash,
                    // as "12345-Town".
                    CustomerContact customerContact = delivery.ShipToCustomerContact;
                    if (customerContact != null)
                    {
                        view.Name1 = customerContact.Name1;
                        view.Stras = customerContact.Stras;
                        view.ZipCity = customerContact.Pstlz + "-" + customerContact.Ort01;
                        view.KunNr = StringUtil.CutLeadingZeros(customerContact.KunNr2);
                    }
                    else
                    {
                        view.Name1 = string.Empty;
                        view.Stras = string.Empty;
                        view.ZipCity = string.Empty;
                        view.KunNr = string.Empty;
                    }
                }
                // Colors are set only when a delivery is selected, while input focus is set in
                // every case.
                view.SetButtonsStyle(GetDeliveryButtonsStyle(delivery));
            }
            view.SetInputFocus();
        }

        /// <summary>
        /// Each button color comes from three quantities of one item type: the outbound type the
        /// delivery reports for Deliver, AnyReturn for Return, Claim and Service. Only the claim
        /// button passes isClaimButton as true.
        /// </summary>
        private DeliveryButtonsStyle GetDeliveryButtonsStyle(Delivery delivery)
        {
            DeliveryButtonsStyle style = new DeliveryButtonsStyle();
            bool isOnline = session.BabelIsOnline;
            DeliveryItemType itemType = delivery.GetOutboundDeliveryItemType();
            decimal itemsQty = delivery.GetItemsQtyByDeliveryItemType(itemType, isOnline);
            decimal delivered = delivery.GetDeliveredItemsQtyByDeliveryItemType(itemType, isOnline);
            decimal actual = delivery.GetActualItemsQtyByDeliveryItemType(itemType, isOnline);
            style.DeliverButtonColor = GetDeliveryButtonColor(delivery, false, itemsQty, delivered, actual);

            itemType = DeliveryItemType.AnyReturn;
            itemsQty = delivery.GetItemsQtyByDeliveryItemType(itemType, isOnline);
            delivered = delivery.GetDeliveredItemsQtyByDeliveryItemType(itemType, isOnline);
            actual = delivery.GetActualItemsQtyByDeliveryItemType(itemType, isOnline);
            style.ReturnButtonColor = GetDeliveryButtonColor(delivery, false, itemsQty, delivered, actual);

            itemType = DeliveryItemType.Claim;
            itemsQty = delivery.GetItemsQtyByDeliveryItemType(itemType, isOnline);
            delivered = delivery.GetDeliveredItemsQtyByDeliveryItemType(itemType, isOnline);
            actual = delivery.GetActualItemsQtyByDeliveryItemType(itemType, isOnline);
            style.ClaimButtonColor = GetDeliveryButtonColor(delivery, true, itemsQty, delivered, actual);

            itemType = DeliveryItemType.Service;
            itemsQty = delivery.GetItemsQtyByDeliveryItemType(itemType, isOnline);
            delivered = delivery.GetDeliveredItemsQtyByDeliveryItemType(itemType, isOnline);
            actual = delivery.GetActualItemsQtyByDeliveryItemType(itemType, isOnline);
            style.ServiceButtonColor = GetDeliveryButtonColor(delivery, false, itemsQty, delivered, actual);
            return style;
        }

        /// <summary>
        /// All three quantities zero gives gray, except the claim button of a claim delivery, which
        /// is red. A delivery that is not new turns green once delivered reaches count; a new one
        /// also when actual does. Anything else is red. Example: count 5, delivered 0, actual 5 is
        /// green for a new delivery but red for an existing one.
        /// </summary>
        private DeliveryButtonColor GetDeliveryButtonColor(Delivery delivery, bool isClaimButton, decimal count, decimal delivered, decimal actual)
        {
            if (count == 0 && delivered == 0 && actual == 0)
            {
                if (isClaimButton && delivery.IsClaim)
                    return DeliveryButtonColor.Red;
                return DeliveryButtonColor.Gray;
            }
            if (!delivery.IsNew && delivered >= count)
            {
                return DeliveryButtonColor.Green;
            }
            else if (delivery.IsNew)
            {
                if (delivered >= count || actual >= count)
                    return DeliveryButtonColor.Green;
            }
            return DeliveryButtonColor.Red;
        }

        /// <summary>
        /// The ship-to customer decides whenever it exists, so one without default texts gives
        /// false even if the sold-to customer has some; the sold-to customer is only checked when
        /// there is no ship-to.
        /// </summary>
        private bool HasCustomerHeaderTexts()
        {
            if (session.SelectedDelivery.ShipToCustomer != null)
            {
                return session.SelectedDelivery.ShipToCustomer.DefaultCustomerText.GetTextIds().Count() > 0;
            }
            else if (session.SelectedDelivery.SoldToCustomer != null)
            {
                return session.SelectedDelivery.SoldToCustomer.DefaultCustomerText.GetTextIds().Count() > 0;
            }
            return false;
        }

        /// <summary>
        /// Online with suspension allowed: Yes runs FinishNewDeliveryPick and then ends, No ends
        /// without it, Cancel or a failed workflow redraws and stays. Online without suspension, No
        /// stays and Yes ends. Offline it ends at once without a question.
        /// </summary>
        protected void OtherDeliveryClicked()
        {
            Delivery delivery = session.SelectedDelivery;
            if (session.BabelIsOnline && this.AllowsSuspension())
            {
                BabelDialogResult result = BabelContext.Dialog.Show(manager.GetString("DIALOG_SUSPEND_ONLINE_DELIVERY"), string.Empty, BabelMessageBoxButtons.YesNoCancel);
                switch (result)
                {
                    case BabelDialogResult.Yes:
                        try
                        {
                            BabelContext.Navigator.RefreshView();
                            FinishNewDeliveryPickOperation op = new FinishNewDeliveryPickOperation();
                            FinishNewDeliveryPick command = new FinishNewDeliveryPick(op, delivery);
                            IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                            controller.Process(false);
                        }
                        catch (Exception)
                        {
                            ShowDetails();
                            return;
                        }
                        break;
                    case BabelDialogResult.No:
                        break;
                    case BabelDialogResult.Cancel:
                        ShowDetails();
                        return;                       
                }
            }
            else if (session.BabelIsOnline)
            {
                BabelDialogResult result = BabelContext.Dialog.Show(manager.GetString("DIALOG_CANCEL_TRANSACTION"), string.Empty, BabelMessageBoxButtons.YesNo);
                if (result.Equals(BabelDialogResult.No))
                {
                    ShowDetails();
                    return;
                }
            }
            log.Debug("deliveryMainView - Delivery suspended");
            CancelClicked();
        }

        /// <summary>
        /// The offline type is set first and overwritten when online. ReturnClicked, ClaimClicked
        /// and ExtraServicesClicked follow the same steps; only the transaction types and the
        /// target view differ.
        /// </summary>
        protected void DeliverClicked()
        {
            session.Transaction.Transaction = Transactions.OfflineDelivery;
            if (session.BabelIsOnline)
            {
                session.Transaction.Transaction = Transactions.OnlineDelivery;
            }
            PersistenceConnection.Instance.StartUndoTransaction();
            session.SelectedDelivery.Add2UndoTransaction();
            this.Navigate("deliveryDeliverContainersView");
        }

        protected void ReturnClicked()
        {
            session.Transaction.Transaction = Transactions.OfflineDeliveryReturn;
            if (session.BabelIsOnline)
            {
                session.Transaction.Transaction = Transactions.OnlineDeliveryReturn;
            }
            PersistenceConnection.Instance.StartUndoTransaction();
            session.SelectedDelivery.Add2UndoTransaction();
            this.Navigate("deliveryEmptyContainersView");
        }

        protected virtual void ClaimClicked()
        {
            session.Transaction.Transaction = Transactions.OfflineDeliveryClaim;
            if (session.BabelIsOnline)
            {
                session.Transaction.Transaction = Transactions.OnlineDeliveryClaim;
            }
            PersistenceConnection.Instance.StartUndoTransaction();
            session.SelectedDelivery.Add2UndoTransaction();
            // Stock, StockCC, claim and Gm deliveries become the selected claim and go straight to
            // the claimed containers; others first pass through the enter claim data screen for
            // number and reason.
            if (session.SelectedDelivery.IsStock || session.SelectedDelivery.IsStockCC || session.SelectedDelivery.IsClaim || session.SelectedDelivery.IsGmDelivery)
            {
                session.SelectedClaim = session.SelectedDelivery;
                this.Navigate("deliveryClaimedContainersView");
            }
            else
            {
                this.Navigate("deliveryEnterClaimDataView");
            }
        }

        /// <summary>
        /// Extra services book under the plain delivery transaction types, not types of their own.
        /// </summary>
        protected void ExtraServicesClicked()
        {
            session.Transaction.Transaction = Transactions.OfflineDelivery;
            if (session.BabelIsOnline)
            {
                session.Transaction.Transaction = Transactions.OnlineDelivery;
            }
            PersistenceConnection.Instance.StartUndoTransaction();
            session.SelectedDelivery.Add2UndoTransaction();
            this.Navigate("deliveryExtraServicesView");
        }

        /// <summary>
        /// With e-signing available, a delivery that is not Gm, and DELIVER_SKIP_PRINT_LANGUAGE
        /// inactive, a mandatory signature with no image for this delivery yet sets
        /// FinishAfterESign and opens printing instead of finishing.
        /// </summary>
        protected void FinishDelivery()
        {
            if (BabelContext.BabelConfig.IsESignAvailable && !session.SelectedDelivery.IsGmDelivery && !session.User.ParameterActive("DELIVER_SKIP_PRINT_LANGUAGE"))
            {
                if (session.User.IsESignMandatory(session.BabelIsOnline, session.SelectedDelivery.IsReplenishment))
                {
                    byte[] imageBytes = BabelContext.ESignFactory.GetImageAsByteArray(session.SelectedDelivery.Number, false, session.SelectedDelivery.IsReplenishment);
                    if (imageBytes == null)
                    {
                        session.FinishAfterESign = true;
                        PrintNote();
                        return;                    
                    }
                }
            }

            // Any answer other than Yes leaves the delivery unfinished.
            BabelDialogResult res = BabelContext.Dialog.Show(manager.GetString("DIALOG_COMPLETE_DELIVERY"), string.Empty, BabelMessageBoxButtons.YesNo);
            if (!res.Equals(BabelDialogResult.Yes))
                return;
            BabelContext.Navigator.RefreshView();
            try
            {
                if (session.SelectedDelivery.IsGmDelivery)
                {
                    FinishDeliveryGmOperation op = new FinishDeliveryGmOperation();
                    FinishDeliveryGm command = new FinishDeliveryGm(op, session.SelectedDelivery);
                    IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                    controller.Process();
                }
                else
                {
                    FinishDeliveryOperation op = new FinishDeliveryOperation();
                    // Non-Gm finishing gets the date that ShowDetails set and the online flag; Gm
                    // finishing gets only the delivery.
                    FinishDelivery command = new FinishDelivery(op, session.SelectedDelivery, session.SelectedDelivery.DeliveryDate, session.BabelIsOnline);
                    IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                    controller.Process();
                }
                // After success the transaction type goes back to plain delivery and the user
                // returns to delivery number entry.
                if (session.BabelIsOnline)
                {
                    session.Transaction.Transaction = Transactions.OnlineDelivery;
                }
                else
                {
                    session.Transaction.Transaction = Transactions.OfflineDelivery;
                }
                log.Debug("deliveryMainView - Delivery finished");
                Navigate("deliveryEnterDeliveryNumberView");
            }
            catch (PrintDeliveryAfterCreationException)
            {
                session.FinishAfterESign = false;
                PrintNote();
            }
            catch (Exception ex)
            {
                log.Error("DeliveryMainAction - FinishDelivery", ex);
            }
        }

        /// <summary>
        /// The delivery reaches the print language view through session.Delivery4Printing.
        /// </summary>
        protected void PrintNote()
        {
            session.Delivery4Printing = session.SelectedDelivery;
            Navigate("deliverySelectPrintLanguageView");
        }

        /// <summary>
        /// Offline, suspension is always allowed. Online it needs the CompletePicking permission,
        /// no inbound containers, and either a delivery that is not new or a new Stock, Sdo or
        /// SdoWithTransport delivery with something scanned. Example: online, new stock delivery,
        /// nothing scanned gives false.
        /// </summary>
        protected bool AllowsSuspension()
        {
            Delivery delivery = session.SelectedDelivery;
            return !session.BabelIsOnline || (session.User.Credentials.IsValidTransaction(Transactions.CompletePicking) && !delivery.HasInboundContainers && (!delivery.IsNew || (delivery.HasAnythingScanned && (delivery.IsStock || delivery.IsSdo || delivery.IsSdoWithTransport))));
        }

        /// <summary>
        /// Sets the Other transaction type for the current mode before the base class handles the
        /// cancel.
        /// </summary>
        public override void CancelClicked()
        {
            session.Transaction.Transaction = session.BabelIsOnline ? Transactions.OnlineDeliveryOther : Transactions.OfflineDeliveryOther;
            base.CancelClicked();
        }

        /// <summary>
        /// A new delivery opens the header text editor. Otherwise the text for the UI language in
        /// upper case (such as "DE") is shown in a dialog titled with the delivery number, and
        /// nothing happens if it is empty.
        /// </summary>
        protected void HeaderTextClicked()
        {
            if (session.SelectedDelivery.IsNew)
            {
                this.Navigate("deliveryEnterHeaderTextView");
            }
            else
            {
                string headerText = session.SelectedDelivery.GetHeaderText(BabelContext.CultureInfo.TwoLetterISOLanguageName.ToUpper());
                if (!headerText.Equals(string.Empty))
                    BabelContext.Dialog.Show(headerText, session.SelectedDelivery.Number);
            }
        }

        #endregion
    }
}
