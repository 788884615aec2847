using System;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Navigation;

namespace Vallalor.Babel.Action
{
	/// <summary>
	/// Action for analysis not passed.
	/// </summary>
	public class AnalysisNotPassedAction : AbstractAction
	{
		/// <summary>
		/// View for communication with the gui.
		/// </summary>
		private IAnalysisNotPassedView view;	

		/// <summary>
		/// Shows the next view.
		/// </summary>
		/// <param name="nextView">name of the view that will be visited.</param>
		public override void Navigate(string nextView)
		{
			BabelContext.Navigator.Call(nextView);	
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		/// <param name="view">corresponding view representing the gui.</param>
		public override void Perform(IBabelView view)
		{
			this.view = view as IAnalysisNotPassedView;

			// initialize view with corresponding text
			BabelContext.Navigator.ActionText = this.manager.GetString("");
			this.view.ScrapGasButtonText = manager.GetString("SCRAP_GAS");
			this.view.ScrapAllButtonText = manager.GetString("SCRAP_GAS_AND_CONTENT");
			this.view.DowngradeButtonText = manager.GetString("DOWNGRADE");
			this.view.CancelButtonText = manager.GetString("END");

			// do not allow downgrade for tanks
			this.view.DowngradeButtonVisible = ! session.Analysing.IsGroupFilling;

			// register controller actions to the view
			if (this.view.ScrapGasButtonClicked == null) 
			{
				this.view.ScrapGasButtonClicked = new ButtonClicked(this.ScrapGasClicked);
				this.view.DowngradeButtonClicked = new ButtonClicked(this.DowngradeClicked);
				this.view.CancelButtonClicked = new ButtonClicked(this.CancelClicked);
				this.view.ScrapAllButtonClicked = new ButtonClicked(this.ScrapAllClicked);
			}

			BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(this.CancelClicked);
			this.view.SetInputFocus();

			this.view.Show();
		}
		
		/// <summary>
		/// Clickaction of ScrapGasButton.
		/// </summary>
		protected void ScrapGasClicked()
		{
			// The two scrap buttons differ only in the result code stored on the analysis before
			// it is completed.
			session.Analysing.AnalysisResult = "03";
			this.PerformOperation();
            Navigate("mdmScanContainerView");
		}

		/// <summary>
		/// Clickaction of ScrapAllButton.
		/// </summary>
		protected void ScrapAllClicked()
		{
			session.Analysing.AnalysisResult = "04";
			this.PerformOperation();
			Navigate("mdmScanContainerView");			
		}

		/// <summary>
		/// Clickaction of DowngradeButton.
		/// </summary>
		protected void DowngradeClicked()
		{
			// Downgrade completes nothing here; it moves on to the downgrade screen.
			Navigate("analysisDowngradeView");
		}

		/// <summary>
		/// Completes analysis.
		/// </summary>
		private void PerformOperation()
		{
			try 
			{
				CompleteAnalysisOperation operation = new CompleteAnalysisOperation();
				CompleteAnalysis command = new CompleteAnalysis(operation, session.Analysing);
				IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
				// Failures of the completion are swallowed, so the caller navigates back to
				// scanning either way.
				controller.Process(false);
			}
			catch{}			
		}
	}
}
