/*
 * Finds the process order for a filling and sets it on filling.ProcessOrder, which stays null
 * whenever no order is accepted. Operate loads the orders, reports when there are none, and
 * requires a best-before date for batch-managed products. It then takes the single order, the one
 * matching the filling's process order number, or the user's choice. Each candidate must pass
 * CheckInspectionPlan, which shows an error for an order whose plan differs from the requested
 * one.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Process;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
    public class ReadProcessOrderOperation
    {
        private BabelSession session = BabelSession.Instance;
       
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        public void Operate(Filling filling, string inspectionPlan)
        {
            // Cleared first so that an order from an earlier call never survives a failed lookup.
            filling.ProcessOrder = null;
            List<ProcessOrder> processOrders = session.GetProcessOrders(filling);
            if (processOrders.Count == 0)
            {
                // The message depends on the best-before date: an empty date reports a read error,
                // and any other value, null included, reports missing calibration.
                if (string.Empty.Equals(filling.BestBeforeDate))
                {
                    BabelContext.Dialog.Show(manager.GetString("FILLING_ERROR_READ_PROCESSORDER"));
                }
                else
                {
                    BabelContext.Dialog.Show(manager.GetString("FILLING_ERROR_NO_CALIBRATION"));
                }
                return;
            }
            if (filling.Product.IsBatchManaged)
            {
                if (filling.BestBeforeDate == null || filling.BestBeforeDate.Equals(string.Empty))
                {
                    BabelContext.Dialog.Show(string.Format(manager.GetString("FILLING_ERROR_BEST_BEFORE_DATE"), filling.Product.ProductNumber));
                    return;
                }
            }
            if (processOrders.Count > 1)
            {
                if (filling.ProcessOrderNumber.Equals(string.Empty))
                {
                    HandleMultipleProcessOrders(processOrders, filling, inspectionPlan);
                }
                else
                {
                    foreach (ProcessOrder processOrder in processOrders)
                    {
                        if (processOrder.ProcessOrderNumber.Equals(filling.ProcessOrderNumber))
                        {
                            if (CheckInspectionPlan(processOrder, inspectionPlan))
                            {
                                filling.ProcessOrder = processOrder;
                            }
                            // Returns on the first number match even if the plan check failed,
                            // leaving the filling without an order and showing no choice dialog.
                            return;
                        }
                    }
                    // Reached only when no order number matched, because a match returns above;
                    // ProcessOrder is still null here.
                    if (filling.ProcessOrder == null)
                    {
                        HandleMultipleProcessOrders(processOrders, filling, inspectionPlan);
                    }
                }
            }
            else
            {
                if (CheckInspectionPlan(processOrders[0], inspectionPlan))
                {
                    filling.ProcessOrder = processOrders[0];
                }
            }
        }
       
        public void HandleMultipleProcessOrders(List<ProcessOrder> processOrders, Filling filling, string inspectionPlan)
        {
            List<IMultipleChoiceItem> items = new List<IMultipleChoiceItem>();
            foreach (ProcessOrder processOrder in processOrders)
            {
                items.Add(processOrder);
            }
            // Sorting ascending and then reversing puts the choices in descending order, with the
            // highest preselected.
            items.Sort(new MultipleChoiceItemSortAscending());
            items.Reverse();
            IMultipleChoiceItem item = BabelContext.MultipleChoiceDialog.Show(string.Empty, manager.GetString("FILLING_NOT_UNIQUE_PROCESSORDER"), items, items[0]);
            // A cancelled dialog returns null and leaves the filling without an order.
            if (item != null)
            {
                ProcessOrder processOrder = item as ProcessOrder;
                if (CheckInspectionPlan(processOrder, inspectionPlan))
                {
                    filling.ProcessOrder = processOrder;
                }
            }
        }

        public bool CheckInspectionPlan(ProcessOrder processOrder, string inspectionPlan)
        {
            // A null requested plan accepts any order; an empty string is compared like any other
            // value.
            if (inspectionPlan == null || processOrder.InspectionPlan.Equals(inspectionPlan))
            {
                return true;                
            }
            else
            {
                BabelContext.Dialog.Show(String.Format(manager.GetString("ERROR_WRONG_INSPECTION_PLAN"), processOrder.ProcessOrderNumber, processOrder.InspectionPlan, inspectionPlan));
                return false;
            }
        }
    }
}
