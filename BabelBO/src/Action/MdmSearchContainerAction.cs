/*
 * Searches for containers by owner number and manufacturer number. Perform clears both fields,
 * sets the prompt for the selected container type and binds Continue, Enter and Escape.
 * ContinueClicked upper-cases both inputs, runs a search workflow and opens the result list when
 * session.SearchResults has entries. If both fields are empty in the Testing transaction, it goes
 * instead to a view that chooses between search and the master-data screen.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.View.MasterData;

namespace Vallalor.Babel.Action
{	
	public class MdmSearchContainerAction : AbstractAction
	{
		private IMdmSearchContainerView view;
				
		public override void Navigate(string nextView)
		{			
			BabelAppContext.BabelContext.Navigator.Call(nextView);		
		}

		public override void Perform(IBabelView view)
		{
			this.view = view as IMdmSearchContainerView;

            BabelAppContext.BabelContext.Scanner.Enable(false);
			BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("");
			
			this.view.ManufCylNumber = string.Empty;
			this.view.ContainerNumb = string.Empty;
			
			// Only cylinders show the manufacturer number field; other types get their own prompt.
			switch (session.SelectedContainerType)
			{
				case ContainerType.Bundle:
				    BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("ENTER_BUNDLE");
					this.view.ManufacturerVisible = false;
					break;
				case ContainerType.Cylinder:
                    BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("CYLINDERNRINPUT");
					this.view.ManufacturerVisible = true;
					break;
				case ContainerType.Generic:
                    BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("ENTER_GENERIC");
					this.view.ManufacturerVisible = false;
					break;
				case ContainerType.IceBin:
                    BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("ENTER_ICEBIN");
					this.view.ManufacturerVisible = false;
					break;
				case ContainerType.Pallet:
                    BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("ENTER_PALLET");
					this.view.ManufacturerVisible = false;
					break;
			}
			
			this.view.ContainerNumbLabelText = manager.GetString("OWNERNR");
			this.view.ManufCylNumberLabelText = manager.GetString("MANUFACTURERNR");
			this.view.ContinueButtonText = manager.GetString("PROCEED");
			this.view.CancelButtonText = manager.GetString("END");
			
			// Handlers are attached only once per view instance, as the view can be shown again.
			if (this.view.ContinueButtonClicked == null)
			{
				this.view.ContinueButtonClicked += new SearchContainerButtonClicked(this.ContinueClicked);
				this.view.CancelButtonClicked += new ButtonClicked(this.CancelClicked);
			}
            BabelAppContext.BabelContext.Navigator.EnterHandler = new EnterActionHandler(EnterPressed);
			BabelAppContext.BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);
			this.view.SetInputFocus();
			this.view.Show();
		}

		protected void EnterPressed()
		{
			// Enter clears both fields after the search, while the Continue button leaves them as
			// typed.
			ContinueClicked(view.ContainerNumb, view.ManufCylNumber);
			view.ContainerNumb = string.Empty;
			view.ManufCylNumber = string.Empty;
		}

		protected void ContinueClicked(string containerNumb, string manufCylNumber)
		{
		    containerNumb = containerNumb.ToUpper();
			manufCylNumber = manufCylNumber.ToUpper();
			
			//no search criteria - decide store or search
			if(containerNumb.Equals(String.Empty) && manufCylNumber.Equals(String.Empty) && session.Transaction.Transaction == Transactions.Testing)
			{
				Navigate("mdmDecideSearchOrMdmView");
				return;
			}
			// Search failures are only logged at debug level. The outcome is then judged only by
			// session.SearchResults, and with no results focus returns to the input.
			try
			{
				SearchContainerOperation workflowOperation = new SearchContainerOperation();
				Vallalor.Babel.Workflow.Command.SearchContainer command = new Vallalor.Babel.Workflow.Command.SearchContainer(workflowOperation, containerNumb, manufCylNumber);
				Vallalor.Babel.Workflow.IWorkflowController workflow = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
				workflow.Process(false);
			}
			catch (Exception e)
			{
				log.Debug("MdmSearchContainerAction - ContinueClicked", e);
			}
			if(session.SearchResults != null && session.SearchResults.Count > 0)
			{
				Navigate("mdmContainerListView");
				return;
			}
			view.SetInputFocus();
		}

		public override void CancelClicked()
		{
			// Goes back to the last navigator mark when one was set, otherwise one history step
			// back.
			if(BabelAppContext.BabelContext.Navigator.HasReturnMark())
			{
				BabelAppContext.BabelContext.Navigator.BackToLastMark();
			}
			else
			{
				BabelAppContext.BabelContext.Navigator.HistoryStepBack();
			}
		}
	}
}
