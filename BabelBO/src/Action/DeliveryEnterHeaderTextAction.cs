/*
 * Lets the user view and edit a delivery's header text for each text id in the current upper-cased
 * UI language. Perform wires the view's handlers once, binds Escape to the cancel flow and fills
 * the id list from the ship-to customer's default text. It selects "0019" when that id is present
 * and otherwise the first id. Edited text lives in session.SelectedDelivery.HeaderText, which is
 * created from the customer defaults the first time it is needed. Switching ids can save pending
 * edits under the previously shown id. OK saves and steps back, reset restores the customer
 * default for the current id, and cancel asks first and then resets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// enter header text for delivery
    /// </summary>
    public class DeliveryEnterHeaderTextAction : AbstractAction
    {
        #region private members

        private IDeliveryEnterHeaderTextView view;
        /// <summary>
        /// Id whose text the view currently shows; OnTextIdSelected uses it to save pending edits
        /// under the old id before moving to the new one, and a null value makes
        /// HeadertextWasChanges report no change.
        /// </summary>
        private ComboBoxItem lastSelectedId;
        /// <summary>
        /// One-shot flag: Perform sets it, and the next TextIdSelected event only clears it without
        /// saving or redisplaying, so the selection made while the list is being filled is not
        /// taken as a user switch.
        /// </summary>
        private bool ignoreIdSelectionChanges;
        private string customerOrderHeaderText = string.Empty;

        #endregion

        #region public members

        public override void Navigate(string nextView)
        {
            BabelContext.Navigator.Call(nextView);
        }

        /// <summary>
        /// Initializes the DeliveryEnterHeaderTextAction
        /// </summary>
        /// <param name="view">Current view</param>
        public override void Perform(IBabelView view)
        {
            this.ignoreIdSelectionChanges = true;
            // Starts with the "0019" item, else the first id, else null when the customer has no
            // text ids.
            lastSelectedId = DefaultTextId ?? session.SelectedDelivery.ShipToCustomer.DefaultCustomerText.GetTextIds().FirstOrDefault();

            this.view = view as IDeliveryEnterHeaderTextView;

            BabelContext.Navigator.ActionText = manager.GetString("DELIVERY_HEADER_TEXT");

            this.view.HeaderTextLabelText = string.Format("{0} ({1})", manager.GetString("DELIVERY_HEADER_TEXT"), BabelContext.UppercasedISOLanguageName);
            this.view.OkButtonText = manager.GetString("OK");
            this.view.TextIdLabelText = manager.GetString("HEADER_TEXT_ID");
            this.view.ResetButtonText = manager.GetString("RESET_EDIT");

            // The handlers are attached only when none are attached yet, so calling Perform again
            // on the same view does not run each handler twice per click.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += OkClicked;
                this.view.TextIdSelected += OnTextIdSelected;
                this.view.ResetButtonClicked += ResetClicked;
            }

            // Hard key handling - setting the EscapeHandler
            BabelContext.Navigator.EscapeHandler = CancelClicked;

            ShowDetails();

            this.view.Show();
            this.view.SetInputFocus();
            log.Debug("DeliveryEnterHeaderTextAction performed successfully");
        }

        #endregion

        #region priavte methods
        /// <summary>
        /// Builds a new DeliveryHeaderText from the customer's default lines on every read, so
        /// reading it never changes the delivery's edited text.
        /// </summary>
        protected DeliveryHeaderText DefaultCustomerHeaderText
        {
            get
            {
                return new DeliveryHeaderText(session.SelectedDelivery.ShipToCustomer.DefaultCustomerText.GetLines().ToList(), customerOrderHeaderText);
            }
        }

        /// <summary>
        /// The item whose Value is "0019", or null when the customer's text ids lack it.
        /// </summary>
        protected ComboBoxItem DefaultTextId
        {
            get
            {
                return session.SelectedDelivery.ShipToCustomer.DefaultCustomerText.GetTextIds().FirstOrDefault(i => i.Value.Equals("0019"));
            }
        }

        private void ShowDetails()
        {
            log.Debug("DeliveryEnterHeaderTextAction: Showing header text details");

            IEnumerable<ComboBoxItem> cboItems = session.SelectedDelivery.ShipToCustomer.DefaultCustomerText.GetTextIds();
            view.ResetTextIds();
            view.SetTextIds(cboItems);

            // "0019" is preferred; without it the first id is used, so at least one text id must
            // exist here.
            string defaultTextId = "0019";

            if (!cboItems.Any(i => i.Value == "0019"))
            {
                defaultTextId = cboItems.FirstOrDefault().Value;
            }

            view.SetDefaultTextId(defaultTextId);

            ShowHeaderText(defaultTextId);
        }

        private void ShowHeaderText(string textId)
        {
            log.Debug("ShowHeaderText(textId: " + textId +" )");
            
            // Lazy initialisation: the first display for a delivery copies the customer defaults,
            // and later displays show the edited text kept in the session.
            if (session.SelectedDelivery.HeaderText == null) InitHeaderText();

            view.HeaderText = session.SelectedDelivery.GetHeaderText(textId, BabelContext.UppercasedISOLanguageName);
            
        }

        private void InitHeaderText()
        {
            // Called if edited HeaderText is null
            session.SelectedDelivery.HeaderText = DefaultCustomerHeaderText;
        }

        /// <summary>
        /// Overwrites only the text of one id and language with the customer default, and leaves
        /// the other ids' edits as they are; HeaderText must already exist, which ShowDetails
        /// ensures through ShowHeaderText.
        /// </summary>
        private void InitHeaderText(string id)
        {
            // Called from reset click event
            string headerText = DefaultCustomerHeaderText.GetTextForEdition(id, BabelContext.UppercasedISOLanguageName);
            session.SelectedDelivery.HeaderText.SetText(id, BabelContext.UppercasedISOLanguageName, headerText);
        }

        private void OkClicked()
        {
            try
            {
                // If saving or navigating throws, the error dialog appears and the user stays on
                // the view with the text intact.
                SaveText(view.SelectedId.Value);
                view.HeaderText = string.Empty;
                log.Debug(string.Format("DeliveryEnterHeaderTextAction -> OkClicked -> SaveText(id: {0})."
                            , view.SelectedId.Value));
                BabelContext.Navigator.HistoryStepBack();
            }
            catch (Exception ex)
            {
                log.Error("DeliveryEnterHeaderTextAction -> OkClicked", ex);
                BabelContext.Dialog.Show(manager.GetString("ERR_HEADER_TEXT_CANT_BE_SAVED"));
            }
        }

        private void SaveText(string id)
        {
            session.SelectedDelivery.SetHeaderText(id,
                                                   BabelContext.UppercasedISOLanguageName,
                                                   view.HeaderText);
        }

        public override void CancelClicked()
        {
            log.Debug("DeliveryEnterHeaderTextAction -> CancelClicked");
            var res = BabelContext.Dialog.Show(manager.GetString("DIALOG_COMPLETE_HEADERTEXT"), string.Empty, BabelMessageBoxButtons.YesNo);

            // Anything but Yes keeps the user on the screen; on Yes only the current id's text is
            // reset, so edits already saved under other ids stay in the session.
            if (!res.Equals(BabelDialogResult.Yes)) return;

            ResetClicked();
            base.CancelClicked();
        }

        private void OnTextIdSelected(ComboBoxItem item)
        {
            log.Debug(string.Format("DeliveryEnterHeaderTextAction -> OnTextIdSelected(value: {0}, Descr: {1})", item.Value, item.Descr));

            if (ignoreIdSelectionChanges)
            {
                ignoreIdSelectionChanges = false;
                return;
            }
            
            // Compares against the previously shown id's stored text; on Yes the view text is
            // saved under that old id before the new id's text replaces it.
            if (HeadertextWasChanges())
            {
                var res = BabelContext.Dialog.Show(manager.GetString("DIALOG_SAVE_HEADERTEXT", lastSelectedId.Descr), string.Empty, BabelMessageBoxButtons.YesNo);
                if (res.Equals(BabelDialogResult.Yes)) SaveText(lastSelectedId.Value);
            }

            lastSelectedId = item;
            ShowHeaderText(view.SelectedId.Value);
        }

        private bool HeadertextWasChanges()
        {
            if (lastSelectedId == null) return false;

            // Line breaks are stripped from both sides, so stored "A\r\nB" and view text "A\nB"
            // both become "AB" and count as unchanged.
            string dbText = session.SelectedDelivery
                                .GetHeaderText(lastSelectedId.Value, BabelContext.UppercasedISOLanguageName)
                                .Replace("\r", string.Empty)
                                .Replace("\n", string.Empty);

            string viewText = view.HeaderText
                                    .Replace("\r", string.Empty)
                                    .Replace("\n", string.Empty);

            return !viewText.Equals(dbText);
        }

        private void ResetClicked()
        {
            // The stored text is reset first and then read back, so the view shows exactly what
            // the session now holds.
            InitHeaderText(view.SelectedId.Value);
            ShowHeaderText(view.SelectedId.Value);
        }

        #endregion
    }
}
