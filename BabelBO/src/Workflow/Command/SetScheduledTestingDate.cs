/*
 * Holds a list of containers and a testing date for one deferred call to the operation, which
 * receives both unchanged when Execute runs.
 */
using Vallalor.Babel.Workflow.Operation;
using System.Collections.Generic;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Command
{
    class SetScheduledTestingDate : ICommand
    {
        private SetScheduledTestingDateOperation operation;
        /// <summary>
        /// Keeps the caller's list reference rather than a copy, so changes made to that list
        /// before Execute are seen by the operation.
        /// </summary>
        private List<IContainer> containers;
        private string testingDate;

        public SetScheduledTestingDate(SetScheduledTestingDateOperation operation, List<IContainer> containers, string testingDate)
        {
            this.operation = operation;
            this.containers = containers;
            this.testingDate = testingDate;
        }

        public void Execute()
        {
            operation.Operate(containers, testingDate);
        }
    }
}
