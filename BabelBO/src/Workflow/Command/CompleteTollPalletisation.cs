/*
 * Command holding a purchase order, a pallet and a cylinder list for a
 * CompleteTollPalletisationOperation, which receives all three when Execute runs.
 */
using System.Collections.Generic;

using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Command {
    class CompleteTollPalletisation : ICommand {
         private Vallalor.Babel.Workflow.Operation.CompleteTollPalletisationOperation operation;
        private Vallalor.Babel.BO.PurchaseOrder purchaseOrder;
        private Vallalor.Babel.BO.Pallet pallet;
        private List<Vallalor.Babel.BO.Cylinder> cylinders;
         public CompleteTollPalletisation(Vallalor.Babel.Workflow.Operation.CompleteTollPalletisationOperation operation, Vallalor.Babel.BO.PurchaseOrder purchaseOrder, Vallalor.Babel.BO.Pallet pallet, List<Vallalor.Babel.BO.Cylinder> cylinders) {
            this.purchaseOrder = purchaseOrder;
            this.operation = operation;
            this.pallet = pallet;
            // The cylinder list is kept by reference, so changes made to it before Execute reach
            // the operation.
            this.cylinders = cylinders;
        }

        public void Execute() {
            operation.Operate(purchaseOrder, pallet, cylinders);
        }      
    }
}
