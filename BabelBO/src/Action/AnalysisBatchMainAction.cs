/*
 * Drives the batch analysis screen. Perform labels the view from session.Analysing and resource
 * strings, attaches the button handlers and then calls InitData. InitData either fills the view
 * from the analysing data or, when a dew point and an analysis value are already set, asks the
 * user whether to accept them. The pass and fail handlers either move on to another analysis
 * screen, or set a result code on session.Analysing and run a CompleteAnalysis command through a
 * workflow controller before returning to the container scan view. The view field is set only by
 * Perform, so Perform must run before InitData or any handler.
 */
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using System;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Action
{
    public class AnalysisBatchMainAction : AAnalyseMainAction
    {
        /// <summary>
        /// Holds the view passed to Perform, cast to the batch analysis interface; it stays null
        /// until Perform runs.
        /// </summary>
        private IAnalysisBatchMainView view;

        public override void Navigate(string nextView)
        {
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            this.view = view as IAnalysisBatchMainView;
            // The header text depends only on whether the analysis is a packaging release.
            BabelContext.Navigator.ActionText = session.Analysing.IsPackagingRelease
                                                  ? manager.GetString("ANALYSIS_RELEASE_PACKAGING")
                                                  : manager.GetString("ANALYZE_BATCH");

            this.view.BarcodeColumnText = manager.GetString("BARCODE");
            this.view.ProductLabelText = manager.GetString("PRODUCT");
            this.view.FillingStationLabelText = manager.GetString("STATIONNR");
            this.view.UserLabelText = manager.GetString("USER");
            this.view.ChargeLabelText = manager.GetString("BATCH");
            this.view.ChargeSizeLabelText = manager.GetString("BATCH_SIZE");
            // Three cases, checked in order: QM active wins over packaging release, so a QM
            // analysis that is also a packaging release still shows the OK text.
            this.view.AnalysisSuccessfulButtonText = session.Analysing.QmActive
                                                         ? manager.GetString("OK")
                                                         : session.Analysing.IsPackagingRelease
                                                               ? manager.GetString("ANALYSIS_PACKAGING_OK")
                                                               : manager.GetString("ANALYSIS_PASSED");
            this.view.AnalysisNotSuccessfulButtonText = session.Analysing.IsPackagingRelease
                                                             ? manager.GetString("ANALYSIS_PACKAGING_NOK")
                                                             : manager.GetString("ANALYSIS_FAILED");
            // With QM active only the success button is offered.
            this.view.AnalysisNotSuccessfulButtonVisible = !session.Analysing.QmActive;

            // Handlers are attached only while none is attached, so a second Perform on the same
            // view does not subscribe them again and make each click fire twice.
            if (this.view.AnalysisSuccessfulButtonClicked == null)
            {
                this.view.AnalysisSuccessfulButtonClicked += AnalysisSuccessfulClicked;
                this.view.AnalysisNotSuccessfulButtonClicked += AnalysisNotSuccessfulClicked;
                this.view.CancelButtonClicked += CancelClicked;
            }
            // Escape is routed to the same handler as the cancel button.
            BabelContext.Navigator.EscapeHandler = CancelClicked;
            this.SetScanner(false);
            InitData();
            this.view.Show();
        }

        protected void InitData()
        {
            // Both values already filled means earlier analysis input exists; a company-code
            // specific text asks the user whether to take it as passed.
            if (!session.Analysing.DewPoint.Equals(string.Empty) &&
                !session.Analysing.AnalysisValue.Equals(string.Empty))
            {
                var text = CompanyCodeSpecificTextUtil.Instance.GetText(TextId.Analysis, true);
                if (!text.Equals(string.Empty))
                {
                    BabelDialogResult response = BabelContext.Dialog.Show(text, string.Empty,
                                                                          BabelMessageBoxButtons.YesNo);
                    switch (response)
                    {
                        case BabelDialogResult.Yes:
                            // Yes completes through the success path at once, and the view fields
                            // below are not filled on this call.
                            this.AnalysisSuccessfulClicked();
                            break;

                        default:
                            // Any other answer clears both values and calls InitData again; with
                            // both now empty, the second call takes the else branch and fills the
                            // view, so the recursion is one level deep.
                            session.Analysing.DewPoint = session.Analysing.AnalysisValue = string.Empty;
                            this.InitData();
                            break;
                    }
                }
                else
                {
                    // Without a configured text there is no question: the stored values are
                    // dropped and the view is filled as usual through the same recursion.
                    session.Analysing.DewPoint = session.Analysing.AnalysisValue = string.Empty;
                    this.InitData();
                }
            }
            else
            {
                try
                {
                    var analysing = session.Analysing;
                    this.view.ProductDescription = analysing.ProductDescription;
                    // Station and user fields are shown only for the filling station batch
                    // analysis type.
                    this.view.FillingStationVisible = this.view.UserVisible =
                                                      analysing.Analysis == Analysis.FillingStationBatchAnalysis;
                    this.view.FillingStation = analysing.FillingStation;
                    this.view.User = session.Analysing.User;
                    this.view.BatchNumber = analysing.BatchNumber;
                    this.view.BatchSize = analysing.BatchSize;
                    // The list is reset before the barcodes are added, so it holds exactly
                    // analysing.ValidBarcodes even when Perform runs again.
                    this.view.InitContainerList();
                    foreach (string barcode in analysing.ValidBarcodes)
                    {
                        this.view.AddBarcode(barcode);
                    }
                    this.view.SetInputFocus();
                }
                catch (Exception e)
                {
                    // Errors while filling the view are logged and not rethrown, so Perform still
                    // shows the view.
                    AbstractAction.log.Error("AnalysisBatchMainAction - InitData", e);
                }
            }
        }

        protected void AnalysisSuccessfulClicked()
        {
            // With QM active no result is written here; the next screen depends on whether
            // characteristics were set automatically.
            if (session.Analysing.QmActive)
            {
                if (session.Analysing.HasAutomaticallySetChars)
                {
                    this.Navigate("analysisSetInvalidContainerView");
                }
                else
                {
                    this.Navigate("analysisEnterValuesQmView");
                }
            }
            else
            {
                try
                {
                    // Result code: packaging release takes precedence, then a batch-managed
                    // product, otherwise the last code.
                    session.Analysing.AnalysisResult = session.Analysing.IsPackagingRelease
                                                           ? "06"
                                                           : session.Analysing.Product.IsBatchManaged ? "05" : "01";
                    CompleteAnalysisOperation operation = new CompleteAnalysisOperation();
                    var cmd = new CompleteAnalysis(operation, session.Analysing);
                    var controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
                    // Any exception from the workflow is discarded, and navigation to the scan
                    // view happens either way.
                    controller.Process(false);
                }
                catch
                {
                }
                this.Navigate("mdmScanContainerView");
            }
        }

        protected void AnalysisNotSuccessfulClicked()
        {
            // Only a packaging release is completed here, with its own code; every other analysis
            // just navigates to the not-passed screen.
            if (session.Analysing.IsPackagingRelease)
            {
                try
                {
                    session.Analysing.AnalysisResult = "03";
                    CompleteAnalysisOperation operation = new CompleteAnalysisOperation();
                    var cmd = new CompleteAnalysis(operation, session.Analysing);
                    var controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
                    controller.Process(false);
                }
                catch
                {
                }
                this.Navigate("mdmScanContainerView");
            }
            else
            {
                this.Navigate("analysisNotPassedView");
            }
        }

        /// <summary>
        /// Empty override: a scanned barcode has no effect on this screen.
        /// </summary>
        protected override void BarcodeScanned(string barcode)
        {
        }
    }
}
