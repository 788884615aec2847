/*
 * Lets the user scan the containers of the current analysis to move them between a valid list and
 * an invalid (scrap) list, then confirm and continue. Perform wires up the view, installs the
 * Enter and Escape handlers and fills both lists from session.Analysing. Each scan or OK press
 * goes through OkClicked, which asks the analysis to switch that barcode's validity and then
 * redraws both lists. CompleteClicked confirms the scrap list, writes the invalid values into the
 * analysis and navigates on.
 */
namespace Vallalor.Babel.Action
{
	using System;
	using System.Collections.Generic;

	using Vallalor.Babel.BO;
	using Vallalor.Babel.BabelAppContext;
	using Vallalor.Babel.Dialog;
	using Vallalor.Babel.View;
    
	using Vallalor.Babel.Navigation;
    using Vallalor.Babel.Util;

	public class AnalysisSetInvalidContainerAction : AContainerAction
	{
		private IAnalysisSetInvalidContainerView view;
		
		#region IAction Implementation
        /// <summary>
        /// The scanner is switched off before leaving, so scans are not routed to this action while
        /// another view is active.
        /// </summary>
        public override void Navigate(string nextView)
        {
            SetScanner(false);
            BabelAppContext.BabelContext.Navigator.Call(nextView);
        }
		
		public override void Perform(IBabelView view)
		{
            BabelAppContext.BabelContext.Navigator.ActionText = this.manager.GetString("ANALYSIS_SCAN_CONTAINER_TO_SCRAP");
			this.view = view as IAnalysisSetInvalidContainerView;
			
			this.view.OkButtonText = this.manager.GetString("OK");
			this.view.CompleteButtonText = this.manager.GetString("PROCEED");
			this.view.BarcodeLabelText = this.manager.GetString("BARCODE");

			// The view instance can come back to Perform; subscribing only while the OK event is
			// still unset keeps the handlers from being attached twice.
			if (this.view.OkButtonClickedEvent == null)
			{
				this.view.OkButtonClickedEvent += this.OkClicked;
				this.view.CompleteButtonClickedEvent += this.CompleteClicked;
				
				// Both lists share one column definition that holds only the barcode.
				List<ContainerListColumn> list = new List<ContainerListColumn>();
                list.Add(new ContainerListColumn(ContainerListColumnType.Barcode, 0));

			    this.view.InitContainerListColumns(list, BabelAppContext.BabelContext.HardwareType.LargeScreen, false);
                this.view.InitInvalidContainerListColumns(list, BabelAppContext.BabelContext.HardwareType.LargeScreen, false);
			}
			
			BabelAppContext.BabelContext.Navigator.EnterHandler = OkClicked;
			BabelAppContext.BabelContext.Navigator.EscapeHandler = CancelClicked;

			this.view.SetInputFocus();
			this.SetHeaders();
			this.InitData();
			this.SetScanner(true);
			this.view.Show();
		}
		#endregion
		
		/// <summary>
		/// Clears and rebuilds both lists from the analysis, so after every switch the view shows
		/// exactly the current valid and invalid sets.
		/// </summary>
		protected void InitData()
		{
			this.view.ClearContainers();
			this.view.ClearInvalidContainers();
			
			foreach (IContainer container in session.Analysing.ValidContainer)
			{
				this.view.AddContainer(new ContainerListPosition(container));
			}
			
			foreach (IContainer container in session.Analysing.InvalidContainer)
			{
				this.view.AddInvalidContainer(new ContainerListPosition(container));
			}
		}
		
		protected void SetHeaders()
		{
			this.view.SetListHeader(ContainerListColumnType.Barcode, this.manager.GetString("ANALYSIS_VALID_BARCODES"));
			this.view.SetInvalidListHeader(ContainerListColumnType.Barcode, this.manager.GetString("ANALYSIS_INVALID_BARCODES"));
		}

        /// <summary>
        /// A scan is handled as if the user had typed the barcode and pressed OK.
        /// </summary>
        protected override void BarcodeScanned(string barcode)
        {
            this.view.Barcode = barcode;
            this.OkClicked();
            this.SetScanner(true);
        }

		#region View-Event Callbacks
		protected void OkClicked()
		{
			// The entered text is normalised by the session formatter before the lookup, so typed
			// and scanned barcodes are compared in the same form.
			this.view.Barcode = session.BarcodeFormatter.GetFormattedBarcode(this.view.Barcode);
			// A false result means the barcode is not in the analysed batch; the lists stay
			// unchanged and an error naming the barcode is shown.
			if (session.Analysing.SwitchContainerValidity(this.view.Barcode))
			{
				this.InitData();
			}
			else
			{
				BabelAppContext.BabelContext.Dialog.Show(string.Format(manager.GetString("ANALYSIS_ERROR_CONTAINER_NOT_IN_BATCH"), this.view.Barcode));
			}
			
			this.view.Barcode = string.Empty;
			this.view.SetInputFocus();
			this.SetScanner(true);
		}
		
        protected void CompleteClicked()
		{
			BabelDialogResult result = BabelDialogResult.OK;
			// Confirmation is asked only when at least one container is marked invalid; with none,
			// result stays OK and the flow proceeds directly.
			if (session.Analysing.InvalidBarcodes.Count > 0)
			{
				result = BabelAppContext.BabelContext.Dialog.Show(this.manager.GetString("ANALYSIS_CONFIRM_SCRAPPED_CONTAINERS") + "\n" + StringUtil.CreateBarcodeList(session.Analysing.InvalidBarcodes, true),
				                                                  string.Empty, BabelMessageBoxButtons.OKCancel);
			}
			
			if (result.Equals(BabelDialogResult.OK))
			{
				session.Analysing.SetInvalidContainerValues();
				this.Navigate("analysisEnterValuesQmView");
			}
			else
			{
				// On Cancel nothing is written to the analysis and the user stays on this view.
				this.view.SetInputFocus();
			}
		}
		#endregion
	}
}
