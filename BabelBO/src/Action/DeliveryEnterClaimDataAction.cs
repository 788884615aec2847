/*
 * Drives the screen where the user enters a delivery number and an order reason for a claim.
 * Perform sets the labels and attaches the handlers on first use. It shows the number field and
 * the scanner only when offline or for a blank voucher, and fills the reason list through InitData
 * unless the delivery is an online blank voucher. OK, Enter and a scan without a reason list all
 * end in OkClicked. Online, OkClicked writes the value onto the selected delivery and returns to
 * the main view; offline, it runs a CreateClaim workflow and opens the claimed containers view.
 */
using System;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Action
{
    public class DeliveryEnterClaimDataAction : AContainerAction
    {
        #region fields

        /// <summary>
        /// Set by Perform through an `as` cast, so it is null if Perform was given a view of
        /// another kind, and every later use would then throw.
        /// </summary>
        private IDeliveryEnterClaimDataView view;

        #endregion

        #region methods

        /// <summary>
        /// Turns the scanner off before calling the next view, because Perform may have switched it
        /// on for this screen.
        /// </summary>
        public override void Navigate(string nextView)
        {
            SetScanner(false);
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            this.view = view as IDeliveryEnterClaimDataView;
            BabelContext.Navigator.ActionText = manager.GetString("DELIVERY_INFO");
            this.view.DocumentNumberLabelText = manager.GetString("BLANK_DELIVERY");
            this.view.DescriptionLabelText = manager.GetString("ORDER_REASON");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CancelButtonText = manager.GetString("END");
            // A null OkButtonClicked means this view has no handlers yet; a view reused by a later
            // Perform keeps the ones it has, so a click still runs OkClicked only once.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new ClaimDataOkClicked(OkClicked);
                this.view.CancelButtonClicked += new ButtonClicked(CancelClicked);
            }

            // Online with a delivery that is not a blank voucher, the number field and scanner are
            // hidden; in every other case, offline or a blank voucher, they are shown and scanning
            // is on.
            if (session.BabelIsOnline && !session.SelectedDelivery.IsBlankVoucher)
            {
                this.view.DocumentNumberLabelVisible = false;
                this.view.DocumentNumberVisible = false;
                SetScanner(false);
            }
            else
            {
                this.view.DocumentNumberLabelVisible = true;
                this.view.DocumentNumberVisible = true;
                SetScanner(true);
            }

            // Enter goes through EnterClicked, which reads the number and the selected reason from
            // the view itself.
            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);
            BabelContext.Navigator.EnterHandler = new EnterActionHandler(EnterClicked);
            // The reason list is hidden only online for a blank voucher; InitData is then skipped,
            // and OkClicked does not require a reason because its check needs OrderReasonsVisible.
            if (session.BabelIsOnline && session.SelectedDelivery.IsBlankVoucher)
            {
                this.view.OrderReasonsVisible = false;
            }
            else
            {
                this.view.OrderReasonsVisible = true;
                InitData();
            }
            this.view.SetInputFocus();
            this.view.Show();
        }

        /// <summary>
        /// Refills the list with the session's order reasons whose Spras equals, ignoring case, the
        /// connector language for the UI culture's two-letter code; reasons in other languages are
        /// dropped, so the list stays empty if none match.
        /// </summary>
        protected void InitData()
        {
            view.ClearOrderReasons();
            foreach (OrderReason item in session.OrderReasons)
            {
                if (item.Spras.Equals(BabelContext.Languages.GetSapConnector(BabelContext.CultureInfo.TwoLetterISOLanguageName), StringComparison.OrdinalIgnoreCase))
                {
                    view.AddOrderReason(item);
                }
            }
        }

        protected void EnterClicked()
        {
            // The reason defaults to an empty string when nothing is selected, so OkClicked gets
            // "" rather than null and its Equals(string.Empty) checks can run.
            string orderReason = string.Empty;
            if (view.Description != null)
            {
                orderReason = view.Description.Augru;
            }
            OkClicked(view.DocumentNumber, orderReason);
        }

        protected void OkClicked(string number, string orderReason)
        {
            // number must not be null, since ToUpper is called on it; an empty number is passed on
            // unchanged and only a non-empty one is converted.
            number = number.ToUpper();
            if (!number.Equals(string.Empty))
                number = StringUtil.ConvertDeliveryNumberToInternalFormat(number);
            if (session.BabelIsOnline)
            {
                if (view.OrderReasonsVisible && orderReason.Equals(string.Empty))
                {
                    BabelContext.Dialog.Show(manager.GetString("EMPTY_DELIVERY_REASON"));
                    return;
                }
                // Only one value is kept: a claim delivery stores the reason, any other (such as
                // an online blank voucher) stores the number.
                if (session.SelectedDelivery.IsClaim)
                {
                    session.SelectedDelivery.OrderReason = orderReason;
                }
                else
                {
                    session.SelectedDelivery.Number = number;
                }
                Navigate("deliveryMainView");
            }
            else
            {
                // Offline, a successful workflow leaves for the claimed containers view; the three
                // known exceptions show a message and keep the screen open, and any other
                // exception is only logged.
                try
                {
                    CreateClaimOperation op = new CreateClaimOperation();
                    CreateClaim command = new CreateClaim(op, number, orderReason, "02");
                    IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                    controller.Process(false);
                    Navigate("deliveryClaimedContainersView");
                }
                catch (EmptyDeliveryNumberException)
                {
                    BabelContext.Dialog.Show(manager.GetString("EMPTY_DELIVERY_NUMBER"));
                }
                catch (EmptyDeliveryReasonException)
                {
                    BabelContext.Dialog.Show(manager.GetString("EMPTY_DELIVERY_REASON"));
                }
                catch (DeliveryNumberAlreadyExistsException)
                {
                    // The message shows the number in its converted internal format, not as typed.
                    BabelContext.Dialog.Show(string.Format(manager.GetString("DELIVERY_ALREADY_EXISTS"), number));
                }
                catch (Exception ex)
                {
                    log.Error("DeliveryEnterClaimDataAction - OkClicked", ex);
                }
            }
        }

        /// <summary>
        /// A scan fills the number field. When no reason list is shown there is nothing left to
        /// enter, so the scan submits at once; otherwise the user still picks a reason and presses
        /// OK.
        /// </summary>
        protected override void BarcodeScanned(string barcode)
        {
            view.DocumentNumber = barcode;
            if (!view.OrderReasonsVisible)
                this.EnterClicked();
        }
        #endregion
    }
}
