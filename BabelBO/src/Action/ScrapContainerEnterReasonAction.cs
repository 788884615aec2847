/*
 * Shows a view for choosing the scrap reason for a container order, then stores the chosen reason
 * on the goods movement held in the session. Perform sets the localized captions, wires OkClicked
 * to the OK button and the Enter key and CancelClicked to Escape, then shows the view and focuses
 * input. OkClicked copies the reason into the movement's header text, builds the sorting title
 * from it and navigates to the container sorting view.
 */
using System;
using System.Data;

using Vallalor.Babel.View;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Common;
using Vallalor.Babel.Util;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.Action
{

	/// <summary>
	/// This action is used for enter the reason of a scrap container order
    /// and displays the appropriate view.
    /// The associated view is IScrapContainerEnterReasonView.
	/// </summary>
    public class ScrapContainerEnterReasonAction : AbstractAction
	{
		private IScrapContainerEnterReasonView view;

		/// <summary>
		/// See BabelAction.
		/// </summary>
		/// <param name="nextView">Name of the next view</param>
		public override void Navigate(string nextView)
		{
			BabelContext.Navigator.Call(nextView);
		}

		/// <summary>
		/// See BabelAction.
		/// </summary>
		/// <param name="view">Current view to perform the action for</param>
		public override void Perform(IBabelView view)
		{
            BabelContext.Navigator.ActionText = manager.GetString("SCRAP_SELECT_HEADER_TEXT_ACTION");
            this.view = view as IScrapContainerEnterReasonView;
			this.view.OkButtonText = manager.GetString("OK");

			this.view.SelectHeaderLabelText = manager.GetString("SCRAP_SELECT_HEADER_TEXT");
			this.view.SoldToCustomerRadioButtonText = manager.GetString("SCRAP_HEADER_TEXT_SOLD_TO_CUSTOMER");
			this.view.FaultyRadioButtonText = manager.GetString("SCRAP_HEADER_TEXT_FAULTY");
			this.view.BurnoutRadioButtonText = manager.GetString("SCRAP_HEADER_TEXT_BURNOUT");
			this.view.OtherRadioButtonText = manager.GetString("SCRAP_HEADER_TEXT_OTHER");

			// OkClicked is attached only while the event has no handler, so calling Perform again
			// on the same view does not register it twice.
			if (this.view.OkButtonClickedEvent == null)
			{
                this.view.OkButtonClickedEvent += new ButtonClicked(OkClicked);
			}
			BabelContext.Navigator.EnterHandler = new EnterActionHandler(OkClicked);
			BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);
            this.view.Show();
		    this.view.SetInputFocus();
		}

		private void OkClicked()
		{
		    IGoodsMovement movement = session.ScannedDeliverable as IGoodsMovement;
		    // Without a goods movement there is nothing to label, so the error is logged and the
		    // action leaves through the cancel path.
		    if (movement == null)
		    {
                log.Error("ScrapContainerEnterReasonAction - OkClicked: " + 
                    "Goods movement is unavailable in session");
                CancelClicked();
                return;
		    }

            switch (view.SelectedHeaderText)
		    {
		        case Headertext.SoldToCustomer:
                    // Sold-to-customer stores a fixed code, while Faulty and Burnout store the
                    // localized caption shown on their radio buttons.
                    movement.HeaderText = "SELLING";
                    break;
                case Headertext.Faulty:
                    movement.HeaderText = manager.GetString("SCRAP_HEADER_TEXT_FAULTY");
                    break;
                case Headertext.Burnout:
                    movement.HeaderText = manager.GetString("SCRAP_HEADER_TEXT_BURNOUT");
                    break;
                case Headertext.Other:
                    // An empty free text shows a hint and returns to the view, leaving the
                    // movement unchanged and staying on this screen.
                    if (view.OtherTextBoxText.Equals(String.Empty))
                    {
                        BabelContext.Dialog.Show(manager.GetString("SCRAP_SELECT_HEADER_TEXT"));
                        view.SetInputFocus();
                        return;
                    }
                    movement.HeaderText = view.OtherTextBoxText; 
                    break;
		    }

            // The title is formatted with the header text just set, for example the localized
            // burnout caption when Burnout was chosen; an unmatched selection keeps the previous
            // header text.
            session.SortingTitle = String.Format(manager.GetString("SORT_TITLE_SCRAP_CONTAINER"), movement.HeaderText);
            Navigate("sortScanContainersView");
		}
	}
}
