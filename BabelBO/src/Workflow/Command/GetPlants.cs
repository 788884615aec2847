/*
 * Command whose Execute runs GetPlantsOperation with no arguments; it holds no state besides the
 * operation.
 */
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Session;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Command
{
    public class GetPlants : ICommand
    {
        private GetPlantsOperation operation;

        public GetPlants(GetPlantsOperation operation)
        {
            this.operation = operation;
        }

        #region ICommand Members

        public void Execute()
        {
            operation.Operate();
        }

        #endregion
    }
}
