/*
 * Prints session.Delivery4Printing in a chosen language, optionally as a calling card with a
 * rejection reason, or opens an electronic signature screen for it. Perform sets up the labels and
 * button states and restores the signer name and free text only when the same delivery instance is
 * shown again. InitData fills the language list. The print, calling-card and e-sign paths all copy
 * the signer name and free text from the view into the delivery before acting. If the user
 * parameter for skipping this screen is active, the initialization hook prints at once.
 */
namespace Vallalor.Babel.Action
{
    #region
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Vallalor.Babel.BabelAppContext;
    using Vallalor.Babel.BO;
    using Vallalor.Babel.Dialog;
    using Vallalor.Babel.Navigation;
    using Vallalor.Babel.View;
    using Vallalor.Babel.Workflow;
    using Vallalor.Babel.Workflow.Command;
    using Vallalor.Babel.Workflow.Operation;
    #endregion

    /// <summary>
    /// DeliverySelectPrintLanguageAction
    /// </summary>
    public class DeliverySelectPrintLanguageAction : AbstractAction
    {

        #region private fields

        private IDeliverySelectPrintLanguageView view;
        /// <summary>
        /// Holds the Delivery4Printing instance from the last Perform. DeliveryInProgressHasChanged
        /// compares it with the session's current delivery.
        /// </summary>
        private Delivery delivery;

        #endregion
        #region overrides

        /// <summary>
        /// Navigate
        /// </summary>
        /// <param name="nextView"></param>
        public override void Navigate(string nextView)
        {
            BabelContext.Navigator.Call(nextView);
        }

        /// <summary>
        /// Perform
        /// </summary>
        /// <param name="view"></param>
        public override void Perform(IBabelView view)
        {
            this.view = view as IDeliverySelectPrintLanguageView;

            BabelContext.Navigator.ActionText = manager.GetString("CUSTOMERDETAILS_BUTTON_PRINT");
            this.view.SelctLanguageLabelText = manager.GetString("LANGUAGE");
            this.view.PrintButtonText = manager.GetString("CUSTOMERDETAILS_BUTTON_PRINT");
            this.view.CallingCardButtonText = manager.GetString("PRINT_CALLING_CARD");
            this.view.EnterNameLabelText = manager.GetString("ENTER_NAME");
            this.view.ESignButtonText = manager.GetString("ESIGN");
            this.view.FreeTextLabelText = manager.GetString("FREE_TEXT");
            this.view.CustomerAbsentCheckBoxText = manager.GetString("ESIGN_CUSTOMER_ABSENT");

            // Whether a signature must be printed comes from the user parameter and decides both
            // the e-signature check in PrintClicked and how SetDeliverySignerName treats the
            // absent box.
            this.view.PrintSignature = session.User.ParameterActive("DELIVER_PRINT_ESIGNATURE");

            // Must run before the delivery field is updated below, because the check compares the
            // old field with the session's current delivery.
            if (DeliveryInProgressHasChanged)
            {
                this.view.SignerName = string.Empty;
                this.view.FreeText = string.Empty;
            }
            else
            {
                this.view.SignerName = session.Delivery4Printing.RecipientName;
                this.view.FreeText = session.Delivery4Printing.FreeText;
            }

            delivery = session.Delivery4Printing;

            this.view.CustomerAbsentCheckBoxChecked = false;

            // E-sign is offered only off the PC build, for deliveries that are not GM deliveries
            // and are still open.
            this.view.ESignButtonEnabled = !BabelContext.BabelConfig.IsBabelPc && !delivery.IsGmDelivery && delivery.IsOpen;

            // The calling card needs all of these at once: the parameter set, an existing delivery
            // with no parent number, one of the listed delivery kinds, nothing delivered yet, and
            // at least one rejection reason in the session.
            this.view.CallingCardButtonEnabled = session.User.ParameterActive("DELIVER_DELETE_NO_REJECTION")
                && !delivery.IsNew && delivery.ParentNumber.Equals(string.Empty)
                && (delivery.IsCashSales || delivery.IsCashSalesEc || delivery.IsClaim || delivery.IsFreeOfCharge
                || delivery.IsReturnEmpties || delivery.IsSdo || delivery.IsSdoWithTransport) && !delivery.HasAnythingDelivered
                && session.Rejections.Count > 0;

            if (this.view.PrintButtonClicked == null)
            {
                this.view.PrintButtonClicked += new ButtonClicked(PrintClicked);
                this.view.CallingCardButtonClicked += new ButtonClicked(CallingCardClicked);
                this.view.ESignButtonClicked += new ButtonClicked(ESignClicked);
            }

            // Only Escape is bound here; no Enter handler is assigned by this screen.
            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);

            this.view.Show();

            InitData();
        }

        #endregion

        #region protected Task handling

        /// <summary>
        /// Skip if parameter is set
        /// </summary>
        protected override void TasksOnInitialization()
        {
            if (session.User.ParameterActive("DELIVER_SKIP_PRINT_LANGUAGE"))
            {
                // Prints straight away with whatever language the view holds at this moment,
                // without waiting for user input.
                PrintClicked();
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Init data
        /// </summary>
        private void InitData()
        {
            view.ClearLanguages();

            foreach (string language in BabelContext.Languages.Langs)
            {
                // Languages are shown in upper case, for example "de" appears as "DE".
                view.AddLanguage(language.ToUpper());
            }

            // The preselected entry comes from Languages.GetSapConnector, called with the UI's
            // upper-case two-letter code.
            view.Language = BabelContext.Languages.GetSapConnector(BabelContext.CultureInfo.TwoLetterISOLanguageName.ToUpper());

            view.SetInputFocus();
        }

        /// <summary>
        /// Print button clicked
        /// </summary>
        protected void PrintClicked()
        {
            // Off the PC build, when a signature must be printed, printing is refused until an
            // e-signature exists for this delivery number.
            if (!BabelContext.BabelConfig.IsBabelPc && view.PrintSignature && !BabelContext.ESignFactory.ESignatureExists(delivery.Number))
            {
                BabelContext.Dialog.Show(manager.GetString("ERROR_ELECTRONIC_SIGNATURE_MISSING"));
                view.SetInputFocus();
                return;
            }

            // A plain print clears any rejection left from an earlier calling-card choice.
            session.Delivery4Printing.Rejection = null;

            Print();
        }

        /// <summary>
        /// CallingCard clicked
        /// </summary>
        protected void CallingCardClicked()
        {
            List<IMultipleChoiceItem> rejections = new List<IMultipleChoiceItem>();
            foreach (Rejection rejection in session.Rejections)
            {
                rejections.Add(rejection);
            }

            // The rejection list is sorted ascending before it is shown, and its first entry is
            // the default choice. That entry exists because the button is enabled only when
            // session.Rejections.Count is greater than 0.
            rejections.Sort(new MultipleChoiceItemSortAscending());

            IMultipleChoiceItem selectedRejection = BabelContext.MultipleChoiceDialog.Show(string.Empty, manager.GetString("PRINT_CALLING_CARD_REASON"), rejections, rejections[0], true);

            // A null result means the dialog was left without a choice, so nothing is printed.
            if (selectedRejection != null)
            {
                session.Delivery4Printing.Rejection = selectedRejection as Rejection;
                Print();
            }
        }

        /// <summary>
        /// ESign clicked
        /// </summary>
        protected void ESignClicked()
        {
            // A signer name is required unless the customer-absent box is ticked. A name of only
            // spaces counts as empty.
            if (view.SignerName.Trim().Equals(string.Empty) && !view.CustomerAbsentCheckBoxChecked)
            {
                BabelContext.Dialog.Show(manager.GetString("ERROR_ENTER_NAME"));
                view.SetInputFocus();
                return;
            }

            // Any earlier signature form is disposed and dropped before CollectGarbage runs and a
            // new one is created.
            if (session.ESign != null)
            {
                session.ESign.DisposeForm();
                session.ESign = null;
            }

            BabelContext.Navigator.CollectGarbage();

            SetDeliverySignerName();
            SetDeliveryFreeText();

            // The signature is built for the selected language. For example, "DE" becomes a
            // CultureInfo for German.
            session.ESign = BabelContext.ESignFactory.GetESign(
                view.SignerName,
                session.Delivery4Printing,
                new System.Globalization.CultureInfo(view.Language));
            Navigate("deliveryESignView");
        }

        /// <summary>
        /// Print
        /// </summary>
        protected void Print()
        {
            try
            {
                // An empty language stops printing with a message; otherwise signer name and free
                // text are written to the delivery first.
                if (!view.Language.Equals(string.Empty))
                {
                    SetDeliverySignerName();
                    SetDeliveryFreeText();

                    PrintDeliveryOperation operation = new PrintDeliveryOperation();
                    PrintDelivery cmd = new PrintDelivery(
                        operation,
                        session.Delivery4Printing,
                        view.Language);

                    IWorkflowController workflowController = BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
                    workflowController.Process();

                    // Only a delivery that is still open leads back in the history. Either way,
                    // the method returns without refocusing the view.
                    if (session.Delivery4Printing.IsOpen)
                    {
                        // navigate back to delivery number
                        BabelContext.Navigator.HistoryStepBack();
                    }

                    return;
                }
                else
                {
                    BabelContext.Dialog.Show(manager.GetString("PRINT_NO_LANGUAGE_SELECTED"));
                }
            }
            catch (Exception ex)
            {
                // The exception message is shown to the user and also logged; focus is then
                // restored below.
                BabelContext.Dialog.Show(ex.Message);
                log.Error("DeliverySelectPrintLanguageAction - PrintClicked", ex);
            }

            view.SetInputFocus();
        }

        /// <summary>
        /// Set Delivery's signer name
        /// </summary>
        protected void SetDeliverySignerName()
        {
            // When a signature is printed, the typed name is always used. Otherwise a ticked
            // absent box blanks it: for example, a name typed with the box ticked gives
            // RecipientName "".
            if (view.PrintSignature)
            {
                session.Delivery4Printing.RecipientName = view.SignerName;
            }
            else
            {
                session.Delivery4Printing.RecipientName = view.CustomerAbsentCheckBoxChecked ? string.Empty : view.SignerName;
            }
        }

        /// <summary>
        /// Set Delivery's free text
        /// </summary>
        protected void SetDeliveryFreeText()
        {
            session.Delivery4Printing.FreeText = view.FreeText;
        }

        /// <summary>
        /// Cancel clicked
        /// </summary>
        public override void CancelClicked()
        {
            // A delivery that is no longer open asks for confirmation and, on Yes, goes to the
            // delivery-number entry view. An open delivery uses the base cancel.
            if (!session.Delivery4Printing.IsOpen)
            {
                BabelDialogResult re = BabelContext.Dialog.Show(manager.GetString("DIALOG_COMPLETE_DELIVERY"), string.Empty, BabelMessageBoxButtons.YesNo);
                if (re.Equals(BabelDialogResult.Yes))
                {
                    Navigate("deliveryEnterDeliveryNumberView");
                }
            }
            else
            {
                base.CancelClicked();
            }
        }

        #endregion

        #region properties

        /// <summary>
        /// flag to check whether the delivery in progress has been changed since its last print
        /// </summary>
        private bool DeliveryInProgressHasChanged
        {
            // True on the first call, when no delivery has been stored yet, and whenever
            // IsSameObjectInstance reports that the session now holds a different delivery.
            get { return (delivery == null || !delivery.IsSameObjectInstance(session.Delivery4Printing)); }
        }

        #endregion
    }
}
