/*
 * Prepares an analysis for the untracked product last scanned. Operate reads the analysis setting
 * from the full product, rejects products that are not analysable, fetches the untracked filling
 * records and stores the picked ones in a new session.Analysing. With several records, the user
 * chooses either a station batch (filling-station analysis) or a distinct batch number. Summary
 * fields are then copied from the first picked record. Each abort throws ActionAbortedException,
 * and aborts after Analysing is created reset it to null.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Process;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
    public class AnalysisGetBatchUntrackedOperation
    {
        private BabelSession session = BabelSession.Instance;

        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        internal void Operate()
        {
            // An empty product is mapped to its full product number and looked up again; a null
            // result is caught by the next check.
            Product product = session.ScannedUntracked.Product.IsFull ?
                session.ScannedUntracked.Product :
                session.GetProduct(session.ProductMapper.GetFull(session.ScannedUntracked.Product.ProductNumber));
            if (product == null || product.Analysis.Equals(Analysis.NoAnalysis) || product.Analysis.Equals(Analysis.IndividualAnalyses))
            {
                BabelContext.Dialog.Show(manager.GetString("ANALYSIS_PRODUCT_NOT_ANALIZABLE"));
                throw new ActionAbortedException();
            }
            List<UntrackedFillingInfo> untrackedInfo;
            try
            {
                untrackedInfo = session.GetBatchUntracked(product.ProductNumber);
            }
            catch (ActionAbortedException)
            {
                throw;
            }
            // A null list ends the action without a message, unlike an empty list below.
            if (untrackedInfo == null)
            {
                throw new ActionAbortedException();
            }
            // Analysing is created before the count check so the branches can fill UntrackedInfo;
            // each abort after this point resets it to null.
            session.Analysing = new Analysing(product);
            if (untrackedInfo.Count == 0)
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("ANALYSIS_NOTHING_TO_ANALYSE_4_PRODUCT"), product.ProductNumber));
                session.Analysing = null;
                throw new ActionAbortedException();
            }
            else if (untrackedInfo.Count == 1)
            {
                session.Analysing.UntrackedInfo.Add(untrackedInfo[0]);
            }
            else
            {
                List<IMultipleChoiceItem> choices = new List<IMultipleChoiceItem>();
                if (product.Analysis.Equals(Analysis.FillingStationBatchAnalysis))
                {
                    foreach (UntrackedFillingInfo info in untrackedInfo)
                    {
                        choices.Add(info);
                    }
                    choices.Sort(new MultipleChoiceItemSortAscending());
                    IMultipleChoiceItem result;
                    // Choices are sorted ascending and the first is preselected; a null result
                    // means the user cancelled.
                    result = BabelContext.MultipleChoiceDialog.Show(string.Empty, manager.GetString("DIALOG_ANALYSIS_SELECT_BABEL_BATCH"), choices, choices[0]);
                    if (result == null)
                    {
                        session.Analysing = null;
                        throw new ActionAbortedException();
                    }
                    else
                    {
                        session.Analysing.UntrackedInfo.Add(result as UntrackedFillingInfo);
                    }
                }
                else
                {
                    foreach (UntrackedFillingInfo info in untrackedInfo)
                    {
                        // Records are reduced to distinct batch numbers using Contains, which
                        // compares through MultipleChoiceString.Equals; e.g. batches A, A, B give
                        // two choices.
                        MultipleChoiceString mcString = new MultipleChoiceString(info.Batchnumber);
                        if (!choices.Contains(mcString))
                        {
                            choices.Add(mcString);
                        }
                    }
                    // When all records share one batch number, all of them are taken without
                    // asking.
                    if (choices.Count == 1)
                    {
                        session.Analysing.UntrackedInfo.AddRange(untrackedInfo);
                    }
                    else
                    {
                        choices.Sort(new MultipleChoiceItemSortAscending());
                        IMultipleChoiceItem result;
                        result = BabelContext.MultipleChoiceDialog.Show(string.Empty, manager.GetString("DIALOG_ANALYSIS_SELECT_R3_BATCH"), choices, choices[0]);
                        if (result == null)
                        {
                            session.Analysing = null;
                            throw new ActionAbortedException();
                        }
                        // Every record of the chosen batch is taken, so several stations or dates
                        // can be collected under one batch.
                        string batchnumber = (result as MultipleChoiceString).Original;
                        foreach (UntrackedFillingInfo info in untrackedInfo)
                        {
                            if (info.Batchnumber.Equals(batchnumber))
                            {
                                session.Analysing.UntrackedInfo.Add(info);
                            }
                        }
                    }
                }
            }
            // Only the first collected record supplies these values; e.g. for a batch filled at
            // two stations, the station of the earlier-listed record is used.
            session.Analysing.BatchNumber = session.Analysing.UntrackedInfo[0].Batchnumber;
            session.Analysing.FillingStation = session.Analysing.UntrackedInfo[0].FillStation;
            session.Analysing.Date = session.Analysing.UntrackedInfo[0].FillDate;
            session.Analysing.User = session.Analysing.UntrackedInfo[0].FillUser;
        }
    }
}
