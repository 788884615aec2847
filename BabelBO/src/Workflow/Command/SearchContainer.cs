/*
 * Defers a SearchContainerOperation call: the containerNumber and manufCylNumber strings captured
 * at construction are passed to Operate by Execute, in that order.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class SearchContainer : ICommand
    {
        private SearchContainerOperation operation;
        private String containerNumber;
        private String manufCylNumber;

        public SearchContainer(SearchContainerOperation operation, String containerNumber, String manufCylNumber)
        {
            this.operation = operation;
            this.containerNumber = containerNumber;
            this.manufCylNumber = manufCylNumber;
        }

        #region ICommand Members

        public void Execute()
        {
            this.operation.Operate(containerNumber, manufCylNumber);
        }
        #endregion
    }
}
