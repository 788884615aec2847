/*
 * Shows the purchase order scanned in the session and then moves on to the toll picking list.
 * Perform sets the navigator title and the localized labels, wires the OK button and the Enter and
 * Escape keys, and copies the order fields into the view through InitData. It then shows and
 * focuses the view. The view field has to be assigned before InitData runs, because InitData
 * writes to it.
 */
using System;
using System.Text;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.View;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Action
{
    public class TollDisplayPoDetailsAction : AbstractAction
    {
        private ITollDisplayPoDetailsView view;

        public override void Navigate(string nextView)
        {
            BabelAppContext.BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            // The cast yields null for any view that is not an ITollDisplayPoDetailsView, and the
            // label assignments below would then fail.
            this.view = view as ITollDisplayPoDetailsView;

            BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("REVIEW_PURCHASE_ORDER");
            this.view.PoNumberLabelText = manager.GetString("PO_NUMBER");
            this.view.VendorLabelText = manager.GetString("DISTRIBUTOR");
            this.view.CreatorLabelText = manager.GetString("CREATED_BY");
            this.view.ValidityStartLabelText = manager.GetString("VALIDITY_START");
            this.view.ValidityEndLabelText = manager.GetString("VALIDITY_END");
            this.view.OkButtonText = manager.GetString("OK");
            // Subscribing only when no handler is attached keeps repeated Perform calls on the
            // same view from adding OkClicked again, which would navigate twice per click.
            if (this.view.OkButtonClicked == null)
                this.view.OkButtonClicked += OkClicked;
            // Enter behaves like the OK button, and Escape goes to CancelClicked.
            BabelAppContext.BabelContext.Navigator.EnterHandler = new EnterActionHandler(OkClicked);
            BabelAppContext.BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);
            
            InitData();
            this.view.Show();
            this.view.SetInputFocus();
        }

        private void InitData()
        {
            // When the scanned deliverable is missing or is not a PurchaseOrder, the cast gives
            // null and the view fields keep whatever they held.
            PurchaseOrder order = session.ScannedDeliverable as PurchaseOrder;
            if (order != null)
            {
                view.Number = order.Number;
                view.Vendor = order.VendorName;
                view.Creator = order.CreatedBy;
                view.ValidityStart = order.ValidationStart;
                view.ValidityEnd = order.ValidationEnd;
            }
        }

        //ok tlačítko
        protected void OkClicked()
        {
            // The OK button and the Enter key both end here.
            Navigate("tollPickingListView");
        }
    }
}
