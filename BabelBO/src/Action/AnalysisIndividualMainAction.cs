/*
 * Drives the screen where the containers of one analysed batch are scanned, and where the analysis
 * is then marked as passed or failed. Perform fills the labels from session.Analysing and wires
 * the button handlers once. It binds Enter to OkClicked and Escape to CancelClicked, then calls
 * InitData before showing the view. Each scan runs the container-scanned workflow, checks that
 * session.ScannedContainer is batchable, reads the batch container and analyses it, then redraws
 * through InitData. The pass and fail buttons either navigate to another view or store a result
 * code through the complete-analysis workflow and return to the container scan view.
 */
using System;
using System.ComponentModel;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.Interface;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Util;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Navigation;

namespace Vallalor.Babel.Action
{
    public class AnalysisIndividualMainAction : AAnalyseMainAction
    {
        #region Private Member

        /// <summary>
        /// Set by Perform and used by every handler, so Perform must run first; if the passed view
        /// does not implement the individual-analysis interface, the cast leaves this null.
        /// </summary>
        private IAnalysisIndividualMainView view = null;


        public override void Navigate(string nextView)
        {
            BabelContext.Navigator.Call(nextView);
		}

        public override void Perform(IBabelView view)
        {
            this.view = view as IAnalysisIndividualMainView;

            // Reset to None each time the screen is entered; OkClicked also scans with
            // ContainerType.None.
            session.SelectedContainerType = ContainerType.None;

            BabelContext.Navigator.ActionText = manager.GetString("SCAN_FIRST_LABEL");

            // labels
            this.view.BarcodeLabelText = manager.GetString("BARCODE");
            this.view.AlreadyScannedText = manager.GetString("SCANNEDCONTAINERS");
            // Description plus batch number in parentheses, e.g. description "Product A" and batch
            // "B123" give "Product A (B123)".
            this.view.ProductLabelText = session.Analysing.Product.GetProductDescription().Description + " (" + session.Analysing.BatchNumber + ")";

            // With QM active the success button reads COMPLETE and the fail button is hidden;
            // without QM the buttons read passed and failed.
            this.view.AnalysisSuccessfulButtonText = session.Analysing.QmActive ? manager.GetString("COMPLETE") : manager.GetString("ANALYSIS_PASSED");
            this.view.AnalysisNotSuccessfulButtonText = manager.GetString("ANALYSIS_FAILED");
            this.view.AnalysisNotSuccessfulButtonVisible = !session.Analysing.QmActive;

            this.view.CancelButtonText = manager.GetString("END");
            this.view.OkButtonText = manager.GetString("OK");

            // Handlers are attached only while OkButtonClicked has no subscriber, so entering the
            // screen again with the same view does not attach them twice and run each click
            // repeatedly.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new ButtonClicked(OkClicked);
                this.view.CancelButtonClicked += new ButtonClicked(CancelClicked);
                this.view.AnalysisSuccessfulButtonClicked += new ButtonClicked(AnalysisSuccessfulClicked);
                this.view.AnalysisNotSuccessfulButtonClicked += new ButtonClicked(AnalysisNotSuccessfulClicked);
            }

            // Both handlers are assigned, not added, so each Perform replaces whatever the
            // previous screen set.
            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);
            BabelContext.Navigator.EnterHandler = new EnterActionHandler(OkClicked);

            // InitData may already navigate away, either by completing the analysis or by stepping
            // back when no barcodes remain; Show still runs afterwards.
            InitData();
            this.view.Show();
        }

        /// <summary>
        /// A hardware scan behaves exactly like typing the barcode and pressing OK.
        /// </summary>
        protected override void BarcodeScanned(string barcode)
        {
            view.Barcode = barcode;
            OkClicked();
        }

        protected void InitData()
        {
            // When dew point and analysis value are both non-empty, the analysis can be finished
            // at once. If a company-specific analysis text exists, the user is asked, and Yes
            // completes it through AnalysisSuccessfulClicked without building the list.
            if (!session.Analysing.DewPoint.Equals(string.Empty) && !session.Analysing.AnalysisValue.Equals(string.Empty))
            {
                string text = CompanyCodeSpecificTextUtil.Instance.GetText(Vallalor.Babel.BO.TextId.Analysis, true);
                if (!text.Equals(string.Empty))
                {
                    BabelDialogResult result = BabelContext.Dialog.Show(text, string.Empty, BabelMessageBoxButtons.YesNo);
                    if (result == BabelDialogResult.Yes)
                    {
                        this.AnalysisSuccessfulClicked();
                        return;
                    }
                    else
                    {
                        // On No, both values are cleared and InitData calls itself; the now empty
                        // values make the recursive call skip this block, so it recurses only
                        // once.
                        session.Analysing.DewPoint = session.Analysing.AnalysisValue = string.Empty;
                        InitData();
                        return;
                    }
                }
                else
                {
                    // Without a company text, the values are discarded without asking, followed by
                    // the same single recursive call.
                    session.Analysing.DewPoint = session.Analysing.AnalysisValue = string.Empty;
                    InitData();
                    return;
                }
            }
            SetScanner(true);

            // letzte barcodes anzeigen
            view.ClearBarcodes();

            // The list is cleared first and rebuilt from ValidBarcodes, so repeated calls never
            // show an entry twice.
            foreach (string barcode in session.Analysing.ValidBarcodes)
            {
				view.AddBarcode(barcode);
            }

            // labels
            view.SetQtyLabelText(session.Analysing.ValidBarcodes.Count.ToString());

            view.SetInputFocus();

            // With no valid barcode left, the screen navigates one step back in history.
            if (session.Analysing.ValidBarcodes.Count.Equals(0))
            {
                BabelContext.Navigator.HistoryStepBack();
            }
        }

        /// <summary>
        /// Runs in two phases. The first scans view.Barcode into session.ScannedContainer; its
        /// errors are ignored or logged, and the second phase still runs with whatever container
        /// the session then holds. The second checks and analyses that container. The normal end
        /// clears the barcode and redraws through InitData; early returns skip this.
        /// </summary>
        protected void OkClicked()
        {
            // erstmal ohne Behaelterrueckmeldung scannen (Analyse)
            try
            {
                ContainerScannedOperation operation = new ContainerScannedOperation();
                Workflow.Command.ICommand command = new ContainerScanned(operation, view.Barcode, ContainerType.None, string.Empty, true);
                IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                controller.Process(false);
            }
            catch (EmptyBarcodeException)
            {
                //do nothing;
            }
            catch (NoContainerFoundException)
            {
                // The result of HandleNoContainerFound is not checked here, so flow always
                // continues to the batchable check.
                HandleNoContainerFound(view.Barcode);
            }
            catch (LegacyMappingException)
            {
                //do nothing;
            }
            catch (WasConnectionErrorException)
            {
                //do nothing;
            }
            catch (Exception e)
            {
                log.Error("AnalysisIndividualMainAction - OkClicked", e);
            }

            try
            {
                // muss pruefbarer Behaelter enthalten sein
                IBatchable container = session.ScannedContainer as IBatchable;
                // A missing or non-batchable container shows a message and resets the input, then
                // returns without redrawing the list.
                if (container == null)
                {
                    BabelContext.Dialog.Show(manager.GetString("ANALYSIS_CONTAINER_NOT_ANALIZABLE"));
                    view.Barcode = string.Empty;
                    view.SetInputFocus();
                    SetScanner(true);
                    return;
                }

                // When CheckContainer returns false, both workflows are skipped, but the barcode
                // is still cleared and the list redrawn.
                if (CheckContainer(container))
                {
                    // read-quantity Operation to check that the Filling is in SAP for AnalysisBatchDelivery
                    try
                    {
                        // The batch container read runs first, so an exception from it stops the
                        // analysis. An ActionAbortedException from either workflow only resets the
                        // input, without InitData.
                        AnalysisGetBatchContainerOperation readContainerOp = new AnalysisGetBatchContainerOperation();
                        AnalysisGetBatchContainer readContainer = new AnalysisGetBatchContainer(readContainerOp);
                        IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(readContainer);
                        controller.Process(false);

                        AnalyseContainerOperation operation = new AnalyseContainerOperation();
                        AnalyseContainer analyse = new AnalyseContainer(operation, container);
                        controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(analyse);
                        controller.Process(false);
                    }
                    catch (ActionAbortedException)
                    {
                        view.Barcode = string.Empty;
                        view.SetInputFocus();
                        SetScanner(true);
                        return;
                    }
                }
            }
            catch (GotoMdmException) // Sprung zu Stammdaten MIT Klon
            {
                // Returns at once, leaving the barcode and the list untouched.
                return;
            }
            catch (Exception e)
            {
                log.Error("AnalysisIndividualMainAction - OkClicked", e);
            }


            // Reached after success, after a false CheckContainer and after a logged error;
            // InitData may step back if the list is now empty.
            view.Barcode = string.Empty;
            InitData();
        }


        /// <summary>
        /// With QM active, this only opens the QM value-entry view and stores nothing. Otherwise a
        /// result code is stored and the user returns to the container scan view.
        /// </summary>
        protected void AnalysisSuccessfulClicked()
        {
            if (session.Analysing.QmActive)
            {
                this.Navigate("analysisEnterValuesQmView");
            }
            else
            {
                // Analyse speichern
                try
                {
                    // Chosen in order: a packaging release gives "06", otherwise a batch-managed
                    // product gives "05", otherwise "01". For example, a non-packaging release of
                    // a batch-managed product stores "05".
                    session.Analysing.AnalysisResult =
                        session.Analysing.IsPackagingRelease ? "06" :
                        session.Analysing.Product.IsBatchManaged ? "05" : "01";
                    CompleteAnalysisOperation completeAnalysisOp = new CompleteAnalysisOperation();
                    CompleteAnalysis completeAnalysis = new CompleteAnalysis(completeAnalysisOp, session.Analysing);
                    IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(completeAnalysis);
                    controller.Process(false);
                }
                catch
                {
                    // egal
                }
                // Navigates whether or not completing threw, because the empty catch discards any
                // error.
                this.Navigate("mdmScanContainerView");
            }
        }


        /// <summary>
        /// Only a packaging release stores a result here ("03") and returns to the scan view; every
        /// other case opens analysisNotPassedView without storing anything.
        /// </summary>
        protected void AnalysisNotSuccessfulClicked()
        {
            if (session.Analysing.IsPackagingRelease)
            {
                try
                {
                    session.Analysing.AnalysisResult = "03";
                    CompleteAnalysisOperation completeAnalysisOp = new CompleteAnalysisOperation();
                    CompleteAnalysis completeAnalysis = new CompleteAnalysis(completeAnalysisOp, session.Analysing);
                    IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(completeAnalysis);
                    controller.Process(false);
                }
                catch
                {
                    // egal
                }

                this.Navigate("mdmScanContainerView");
            }
            else
            {
                this.Navigate("analysisNotPassedView");
            }
        }

        #endregion
    }
}
