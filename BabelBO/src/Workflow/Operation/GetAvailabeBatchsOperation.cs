/*
 * Only forwards the material number to the session, which loads the batches available for it.
 */
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
    public class GetAvailabeBatchsOperation
    {
        private BabelSession session = BabelSession.Instance;

        public void Operate(string material)
        {
            session.LoadAvailableBatchs(material);
        }
    }
}
