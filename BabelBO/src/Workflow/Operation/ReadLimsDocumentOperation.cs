using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Interface;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Process;
using Vallalor.Babel.Workflow.Helper;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Workflow.Operation
{
    /// <summary>
    /// Functions to read a complete LimsDocument from a process order number or sales order number and item.
    /// Sets the session variables limsSelectedOrder and limsFillBatch.
    /// </summary>
    public class ReadLimsDocumentOperation : Action.Operation.IWorkflowOperation
    {
        // attributes
        private BabelSession session = BabelSession.Instance;
        private IBabelResourceManager manager = BabelAppContext.BabelContext.BabelResourceManager;

        /// <summary>
        /// Reads the complete process order. 
        /// If all parameters are set, just the process order with the process order number is read.
        /// If all parameters are not set (string.Empty), the LimsDocument will be searched via the sales order number and sales item.
        /// </summary>
        /// <param name="processOrderNumber">process order number on labels</param>
        /// <param name="salesOrderNumber">sales order number on labels</param>
        /// <param name="salesItem">sales item on labels</param>
        public void Operate(string processOrderNumber, string salesOrderNumber, string salesItem)
        {
            // call to get one document with a process order and a sales order for every item.
            List<ProcessOrder> processOrders = this.session.GetLimsDocument(processOrderNumber, salesOrderNumber, salesItem);

            if (processOrders.Count == 0)
            {
                session.LimsSelectedOrder = null;
                BabelContext.Dialog.Show(manager.GetString("FILLING_ERROR_READ_PROCESSORDER"));
                return;
            }

            string salesItemForCompare = StringUtil.ConvertOrderPositionToInternalFormat(salesItem);
            session.LimsSelectedOrder = null;
            foreach (ProcessOrder processOrder in processOrders)
            {
                // compare with the order and item
                if (processOrder.ProcessOrderNumber.Equals(processOrderNumber) ||
                    (processOrder.OrderNumber.Equals(salesOrderNumber) &&
                       processOrder.OrderPosition.Equals(salesItemForCompare)))
                {
                    session.LimsSelectedOrder = processOrder;
                    SetLimsFillBatch(processOrder, salesOrderNumber, salesItem);
                    break;
                }
            }

            if (session.LimsSelectedOrder == null)
            {
                BabelContext.Dialog.Show(manager.GetString("FILLING_ERROR_READ_PROCESSORDER"));
            }
        }

        private void SetLimsFillBatch(ProcessOrder po, string salesOrderNumber, string salesItem)
        {
            session.LimsFillBatch = new LimsFillBatch();
            session.LimsFillBatch.Filling.ProcessOrder = po;
            if (!string.IsNullOrEmpty(po.OrderNumber))
            {
                session.LimsFillBatch.Filling.SalesOrderNumber = po.OrderNumber;
                session.LimsFillBatch.Filling.SalesItem = po.OrderPosition;
            }
            else
            {
                session.LimsFillBatch.Filling.SalesOrderNumber = salesOrderNumber;
                session.LimsFillBatch.Filling.SalesItem = salesItem;
            }
            Product product = session.GetProduct(po.MaterialNumber);
            session.LimsFillBatch.Filling.Product = product;
        }

    }
}
