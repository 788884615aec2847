/*
 * Command that applies one fill counter value to a list of batchable containers through
 * SetFillCounterOperation.Operate. The list reference is kept, so items added before Execute are
 * included.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class SetFillCounter : ICommand
    {
        private SetFillCounterOperation operation;
        private List<IBatchable> containers;
        private int counter;

        public SetFillCounter(SetFillCounterOperation operation, List<IBatchable> containers, int counter)
        {
            this.operation = operation;
            this.containers = containers;
            this.counter = counter;
        }

        public void Execute()
        {
            operation.Operate(containers, counter);
        }
    }
}
