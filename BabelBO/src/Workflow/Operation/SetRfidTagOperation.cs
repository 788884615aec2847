/*
 * Stores an RFID tag for a container through the session and aborts the action with
 * ActionAbortedException when the session reports failure.
 */
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
    public class SetRfidTagOperation
    {
        public void Operate(string containerId, string rfidTag)
        {
            if (!BabelSession.Instance.SetRfidTag(containerId, rfidTag))
            {
                throw new ActionAbortedException();
            }
        }
    }
}
