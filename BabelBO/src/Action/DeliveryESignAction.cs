/*
 * Pages through the session's electronic signature document and completes it. displayedPageIndex
 * is the only page state: the next and back handlers move it, and ChangePage asks the view to show
 * that page, with the caller undoing the move if the view refuses. Stepping past the last page
 * asks whether to finish; on Yes the signature is finished and the flow leaves to one of three
 * destinations.
 */
namespace Vallalor.Babel.Action
{
	using System;
	using Vallalor.Babel.BabelAppContext;
	using Vallalor.Babel.View;

    using Vallalor.Babel.Navigation;
    using Vallalor.Babel.Dialog;

	public class DeliveryESignAction : AbstractAction
	{
		private IDeliveryESignView view;
		private int displayedPageIndex;
		
		#region Interface IAction
		public override void Navigate(string nextView)
		{
			this.view.RemoveDataPanel();
			BabelContext.Navigator.Call(nextView);
		}
		
		public override void Perform(IBabelView view)
		{
			this.view = view as IDeliveryESignView;
			BabelContext.Navigator.ActionText = manager.GetString("ESIGN");

			if (this.view.NextPageClicked == null)
			{
				this.view.NextPageClicked += this.NextPageClicked;
				this.view.LastPageClicked += this.LastPageClicked;
			}
			
			BabelContext.Navigator.EnterHandler = this.NextPageClicked;
			BabelContext.Navigator.EscapeHandler = this.CancelClicked;
			
			// Every Perform starts at the first page; with three pages the label reads "1/3".
			this.displayedPageIndex = 0;
			
			this.view.SetESignPage(session.ESign, this.displayedPageIndex, false);
			this.view.CompleteButtonText = manager.GetString("COMPLETE");
			this.view.ResetSignatureButtonText = manager.GetString("CLEAR_SIGNATURE");
			this.view.PageLabelText = manager.GetString("DELIVERY_NOTE_LEGEND_PAGE") + " " + (this.displayedPageIndex+1).ToString() + "/" + session.ESign.NumberOfPages.ToString();
			this.view.SetInputFocus();
			this.view.Show();
		}
		#endregion
		
		protected void NextPageClicked()
		{
			// The index is advanced first; if the view cannot show that page, the step past the
			// end becomes the completion prompt.
			this.displayedPageIndex++;
			
			if(!this.ChangePage(true))
			{
				BabelDialogResult result = BabelContext.Dialog.Show(this.manager.GetString("DIALOG_COMPLETE_ESIGN"),
				                                                    string.Empty, BabelMessageBoxButtons.YesNo);
				if (result.Equals(BabelDialogResult.Yes))
				{
					session.ESign.Finish();
					
					// With an empty ParentNumber the flow returns to the delivery main view, or
					// calls CancelClicked when DELIVER_PRINT_ESIGNATURE is active; otherwise it
					// goes to the claimed containers view.
					if(session.Delivery4Printing.ParentNumber.Equals(string.Empty))
					{
					    bool printESignature = session.User.ParameterActive("DELIVER_PRINT_ESIGNATURE");
					    if(printESignature)
					    {
					        this.CancelClicked();
					    }
					    else
					    {
						    this.Navigate("deliveryMainView");
					    }
					}
					else
					{
						this.Navigate("deliveryClaimedContainersView");
					}
				}
				else
				{
					// Answering No restores the index to the last page that was actually shown.
					this.displayedPageIndex--;
				}
			}
		}
		
		protected void LastPageClicked()
		{
			// From the first page, this jumps to the last one by stepping forward repeatedly; with
			// 3 pages the loop calls NextPageClicked twice and ends at index 2.
			if (this.displayedPageIndex == 0)
			{
				while (this.displayedPageIndex < session.ESign.NumberOfPages-1)
				{
					this.NextPageClicked();
				}
			}
			else
			{
				this.displayedPageIndex--;
				
				if (!this.ChangePage(false))
				{
					this.displayedPageIndex++;
				}
			}
		}
		
		/// <summary>
		/// Returns false without touching the label when the view rejects the index, so callers
		/// must revert their own index change.
		/// </summary>
		private bool ChangePage(bool pageUp)
		{
			if (this.view.SetESignPage(session.ESign, this.displayedPageIndex, pageUp))
			{
				this.view.PageLabelText = this.manager.GetString("DELIVERY_NOTE_LEGEND_PAGE") + " " + (this.displayedPageIndex+1).ToString() + "/" + session.ESign.NumberOfPages.ToString();
				this.view.Refresh();
				return true;
			}
				
			return false;
		}
	}
}
