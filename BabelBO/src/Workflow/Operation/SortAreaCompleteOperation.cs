/*
 * Stamps numbers onto cost-center and production-order movements in the sorting area, then asks
 * the session to complete the sorting. The outcome is only logged, so a failed completion raises
 * nothing to the caller.
 */
using System.Collections.Generic;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Printing;
using Vallalor.Babel.Process;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Workflow.Helper;
using Vallalor.Babel.Printing.Printer;
using Vallalor.Babel.Printing.Layout;
using Vallalor.Babel.Utility.Logger;

namespace Vallalor.Babel.Workflow.Operation
{
    public class SortAreaCompleteOperation
    {
        private static readonly ILogger log = LogManager.GetLogger();
        private BabelSession session = BabelSession.Instance;

        public void Operate(SortingArea sortingArea)
        {
            List<IDeliverable> deliveries = sortingArea.GetDeliverables();
            foreach (IDeliverable deliverable in deliveries)
            {
                // The numbers are set on the deliverable objects themselves before completion;
                // deliverables of any other type keep their numbers.
                if (deliverable is CostcenterMovement)
                {
                    deliverable.Number = "201";
                }
                else if (deliverable is ProductionOrderMovement)
                {
                    deliverable.Number = "261";
                }
            }
            if (session.CompleteSortingArea(sortingArea))
            {
                log.Info("SortAreaCompleteOperation - complete sorting successfully finished");
            }
            else
            {
                log.Info("SortAreaCompleteOperation - complete sorting finished with errors");
            }
        }
    }
}
