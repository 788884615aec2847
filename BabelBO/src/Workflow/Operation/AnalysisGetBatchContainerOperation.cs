/*
 * Checks whether a scanned container can start a batch analysis or join the current one, and
 * records the result in the session's Analysing object. Each failure ends by throwing
 * ActionAbortedException; all of them show a message except a null batch list and a null result
 * for the analysis values. The first accepted container creates Analysing, filling it with the
 * batch's valid containers and with the values that GetBatchContainer writes back through its ref
 * parameters. Later containers are checked against that stored state for control analysis, process
 * type, product and batch.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Process;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
    internal class AnalysisGetBatchContainerOperation
    {
        BabelSession session;
        private IBabelResourceManager manager;
        
        public AnalysisGetBatchContainerOperation()
        {
            
            session = BabelSession.Instance;
            manager = BabelContext.BabelResourceManager;
        }

        internal void Operate()
        {
            // An empty container has nothing to analyse, so it is rejected before its product is
            // read.
            if(session.ScannedContainer.IsEmpty)
            {
                BabelContext.Dialog.Show(manager.GetString("ANALYSIS_CONTAINER_NOT_FULL"));
                throw new ActionAbortedException();
            }

            // An IceBin's product comes from its content; any other container uses FullProduct.
            // Later scans compare this product p with the stored analysis product.
            Product p = (session.ScannedContainer is IceBin) ? (session.ScannedContainer as IceBin).Content.Product : session.ScannedContainer.FullProduct;
            if(p.Analysis == Analysis.NoAnalysis)
            {
                BabelContext.Dialog.Show(manager.GetString("ANALYSIS_CONTAINER_NOT_ANALIZABLE"));
                throw new ActionAbortedException();
            }

            IBatchable batchable = session.ScannedContainer as IBatchable;
            if(batchable == null)
            {
                BabelContext.Dialog.Show(manager.GetString("ANALYSIS_CONTAINER_NOT_ANALIZABLE"));
                throw new ActionAbortedException();
            }

            //ceck for valid Conatiners	
            string fillingStation = string.Empty;
            string date = string.Empty;
            string user = string.Empty;
            string productionOrder = string.Empty;
            bool isControlAnalysis = false;
            bool isQualityAnalysis = false;
            bool isPackagingRelease = false;
            string barcode = string.Empty;

            // The ref variables start empty or false and receive whatever the session writes back
            // for this batch; they feed the authorization checks and the new Analysing.
            List<IBatchable> batchContainers = session.GetBatchContainer(batchable,
                ref fillingStation,
                ref date,
                ref user,
                ref productionOrder,
                ref isControlAnalysis,
                ref isQualityAnalysis,
                ref isPackagingRelease);

            if(batchContainers == null)
            {
                // Aborts without showing a message of its own.
                throw new ActionAbortedException();
            }

            Product product = null;            
            // The analysis product is looked up from the production order, separately from the
            // product p read from the container.
            product = session.GetProduct(productionOrder);
            if(product == null)
            {
                BabelContext.Dialog.Show(manager.GetString("ANALYSIS_CONTAINER_NOT_ANALIZABLE"));
                throw new ActionAbortedException();
            }

            // Packaging-release authorization is checked only when the batch is not a quality
            // analysis and the ANALYSIS_PACKAGING_RELEASE parameter is active.
            if(!isQualityAnalysis && session.User.ParameterActive("ANALYSIS_PACKAGING_RELEASE"))
            {
                if(isPackagingRelease && !session.User.Credentials.IsValidTransaction(Transactions.PackagingRelease))
                {                    
                    BabelContext.Dialog.Show(manager.GetString("ANALYSIS_ERROR_PROCESS_PACKAGING") + " " + manager.GetString("ANALYSIS_ERROR_AUTH"));
                    throw new ActionAbortedException();
                }
            }

            // The Analysis transaction is required only for batches not flagged as packaging
            // release. For example, with isPackagingRelease true and the parameter inactive,
            // neither this check nor the one above applies.
            if(!isPackagingRelease && !session.User.Credentials.IsValidTransaction(Transactions.Analysis))
            {
                BabelContext.Dialog.Show(manager.GetString("ANALYSIS_ERROR_PROCESS_ANALYSE") + " " + manager.GetString("ANALYSIS_ERROR_AUTH"));
                throw new ActionAbortedException();
            }

            if (session.Analysing == null)
            {
                //first container found -> initialize Analysing
                session.Analysing = new Analysing(product);

                foreach(IBatchable b in batchContainers)
                {
                    session.Analysing.AddValidContainer(b);
                }

                session.Analysing.ScannedContainer = session.ScannedContainer;
                session.Analysing.BatchNumber = batchable.BatchNumber;
                session.Analysing.FillingStation = fillingStation;
                session.Analysing.Date = date;
                session.Analysing.User = user;
                session.Analysing.IsControlAnalysis = isControlAnalysis;
                // Quality values are entered only when the ANALYSIS_ENTER_VALUES parameter is
                // active and the batch is a quality analysis.
                session.Analysing.QmActive = session.User.ParameterActive("ANALYSIS_ENTER_VALUES") ? isQualityAnalysis : false;
                // Worked cases: a quality analysis always gives false; otherwise
                // isPackagingRelease true gives true with the parameter active and false with it
                // inactive.
                session.Analysing.IsPackagingRelease = isQualityAnalysis ? false : isPackagingRelease && session.User.ParameterActive("ANALYSIS_PACKAGING_RELEASE");
                    
                if (session.Analysing.QmActive)
                {
                    session.Analysing.AnalysisCharacteristics = session.GetAnalysisValues(
                        productionOrder, 
                        batchable.BatchNumber, 
                        session.ScannedContainer.Barcode, 
                        ref barcode,
                        true);

                    // Clearing Analysing on failure makes the next scan start a new analysis
                    // instead of joining a half-initialized one.
                    if(session.Analysing.AnalysisCharacteristics == null) 
                    { 
                        session.Analysing = null;
                        throw new ActionAbortedException(); 
                    }

                    // For a control analysis of a product not set to individual analyses, the
                    // barcode written back by GetAnalysisValues must equal the scanned container's
                    // barcode; otherwise the analysis is discarded.
                    if (session.Analysing.IsControlAnalysis
                        && !session.Analysing.Product.Analysis.Equals(Analysis.IndividualAnalyses)
                        && !barcode.Equals(batchable.Barcode))
                    {
                        BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_ANALYSIS_WRONG_CONTAINER"), barcode));
                        session.Analysing = null;
                        throw new ActionAbortedException();
                    }

                }


            }
            else
            {
                // Once a control analysis has started, it accepts no further containers.
                if(session.Analysing.IsControlAnalysis)
                {
                    
                    BabelContext.Dialog.Show(manager.GetString("ANALYSIS_INDIVIDUAL_CONTROL"));
                    throw new ActionAbortedException();
                }

                if(!isQualityAnalysis && session.User.ParameterActive("ANALYSIS_PACKAGING_RELEASE"))
                {
                    // A container whose packaging-release flag differs from the running analysis
                    // cannot join it; the message names the process this container belongs to.
                    if(!isPackagingRelease.Equals(session.Analysing.IsPackagingRelease))
                    {
                        BabelContext.Dialog.Show(isPackagingRelease ? manager.GetString("ANALYSIS_ERROR_PROCESS_PACKAGING")
                            : manager.GetString("ANALYSIS_ERROR_PROCESS_ANALYSE"));

                        throw new ActionAbortedException();
                    }
                }

                // Product and batch must both match the first container, so one analysis never
                // mixes products or batches.
                if(!p.Equals(session.Analysing.Product))
                {
                    BabelContext.Dialog.Show(string.Format(manager.GetString("ANALYSIS_INDIVIDUAL_PRODUCT_MISMATCH"), 
                        p.ProductNumber, session.Analysing.Product.ProductNumber));
                    
                    throw new ActionAbortedException();
                }                
               
                if(!batchable.BatchNumber.Equals(session.Analysing.BatchNumber))
                {
                    BabelContext.Dialog.Show(string.Format(manager.GetString("ANALYSIS_INDIVIDUAL_BATCH_MISMATCH"), 
                        batchable.BatchNumber, session.Analysing.BatchNumber));
                    
                    throw new ActionAbortedException();
                }
            }
                  
        }
    }
}
