/*
 * Lets the user choose a container type before a container is searched for or scanned. Perform
 * turns the scanner off, labels the buttons, wires each button to its handler, hides some choices
 * during a filling transaction, and shows the view. Each type handler stores its choice in
 * session.SelectedContainerType and then calls Continue, which picks the next view from the
 * session's current transaction and barcode. Cancelling returns to the navigator's last mark when
 * one exists.
 */
using System;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Util;
using Vallalor.Babel.View.MasterData;

namespace Vallalor.Babel.Action
{
    public class MdmSelectContainerTypeAction : AbstractAction
    {
        private IMdmSelectContainerTypeView view;

        #region actions

        #region Navigate

        public override void Navigate(string nextView)
        {
            BabelAppContext.BabelContext.Navigator.Call(nextView);
        }

        #endregion

        #endregion
        #region Performs
        public override void Perform(IBabelView view)
        {
            this.view = view as IMdmSelectContainerTypeView;

            // Scanner input is switched off while this screen is shown; nothing in this class
            // switches it back on.
            BabelAppContext.BabelContext.Scanner.Enable(false);

            BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("ACTION_SELECT_CONTAINERTYPE");
            this.view.BottlesButtonText = manager.GetString("CYLINDERS");
            this.view.PalletsButtonText = manager.GetString("PALLETS");
            this.view.BundlesButtonText = manager.GetString("BUNDLES");
            this.view.DryIceBoxesButtonText = manager.GetString("ICEBINS");
            this.view.GenericContainerButtonText = manager.GetString("GENERIC_CONTAINER");
            this.view.CancelButtonText = manager.GetString("END");

            // Only BottlesButtonClicked is checked, so all six subscriptions are treated as one
            // unit and attached only on the first Perform for a given view.
            if (this.view.BottlesButtonClicked == null)
            {
                this.view.BottlesButtonClicked += new ButtonClicked(BottlesClicked);
                this.view.PalletsButtonClicked += new ButtonClicked(PalletsClicked);
                this.view.BundlesButtonClicked += new ButtonClicked(BundlesClicked);
                this.view.DryIceBoxesButtonClicked += new ButtonClicked(DryIceBoxesClicked);
                this.view.GenericContainerButtonClicked += new ButtonClicked(GenericContainerClicked);
                this.view.CancelButtonClicked += new ButtonClicked(CancelClicked);
            }

            // During a Filling transaction all three flags become false, leaving only the
            // cylinder, bundle and end buttons visible; for every other transaction all choices
            // are shown.
            this.view.IceBinsVisible = !(this.session.Transaction.Transaction == Transaction.Transactions.Filling);
            this.view.PalletsVisible = !(this.session.Transaction.Transaction == Transaction.Transactions.Filling);
            this.view.GenericContainerVisible = !(this.session.Transaction.Transaction == Transaction.Transactions.Filling);

            // Escape is bound to the overridden CancelClicked below, so it behaves exactly like
            // the end button.
            BabelAppContext.BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);
            this.view.SetInputFocus();
            this.view.Show();
        }

        /// <summary>
        /// For each listed transaction, an empty session barcode leads to the container search view
        /// and a non-empty one to the view that decides between search and master data; for example
        /// Picking with barcode "" goes to mdmSearchContainerView. Every other transaction goes
        /// straight to the scan view. Session.Barcode must not be null, because Equals is called on
        /// it.
        /// </summary>
        protected void Continue()
        {
            switch (session.Transaction.Transaction)
            {
                case Transaction.Transactions.OnlineDelivery:
                case Transaction.Transactions.OnlineDeliveryClaim:
                case Transaction.Transactions.OnlineDeliveryReturn:
                case Transaction.Transactions.Picking:
                case Transaction.Transactions.Sorting:
                case Transaction.Transactions.StockTaking:
                case Transaction.Transactions.Filling:
                case Transaction.Transactions.SortingArea:
                case Transaction.Transactions.TollManufacturing:
                case Transaction.Transactions.ContainerList:
                case Transaction.Transactions.Analysis:
                case Transaction.Transactions.Calibration:
                case Transaction.Transactions.ReprintBatchLabel:
                case Transaction.Transactions.ContainerServices:
                case Transaction.Transactions.Unloading:
                case Transaction.Transactions.ReturnPlant:
                case Transaction.Transactions.CheckFilling:
                case Transaction.Transactions.Lims:
                    if (session.Barcode.Equals(String.Empty))
                    {
                        Navigate("mdmSearchContainerView");
                    }
                    else
                    {
                        Navigate("mdmDecideSearchOrMdmView");
                    }
                    break;
                default:
                    Navigate("mdmScanContainerView");
                    break;
            }
        }

        public void BottlesClicked()
        {
            session.SelectedContainerType = ContainerType.Cylinder;
            Continue();
        }

        public void PalletsClicked()
        {
            session.SelectedContainerType = ContainerType.Pallet;
            Continue();
        }

        public void BundlesClicked()
        {
            session.SelectedContainerType = ContainerType.Bundle;
            Continue();
        }

        public void DryIceBoxesClicked()
        {
            session.SelectedContainerType = ContainerType.IceBin;
            Continue();
        }

        public void GenericContainerClicked()
        {
            session.SelectedContainerType = ContainerType.Generic;
            Continue();
        }

        /// <summary>
        /// When the navigator holds a return mark it jumps back to that mark; otherwise the base
        /// class's cancel behaviour runs.
        /// </summary>
        public override void CancelClicked()
        {
            if (BabelAppContext.BabelContext.Navigator.HasReturnMark())
            {
                BabelAppContext.BabelContext.Navigator.BackToLastMark();
            }
            else
            {
                base.CancelClicked();
            }
        }
		#endregion
    }
}
