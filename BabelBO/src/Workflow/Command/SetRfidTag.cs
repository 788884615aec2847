/*
 * Command that holds a container id and an RFID tag and passes both unchanged to the operation's
 * Operate when executed.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
	/// <summary>
	/// Summary description for SetRfidTag.
	/// </summary>
	public class SetRfidTag : ICommand
	{
		private string containerId;
        private string rfidTag;
		private SetRfidTagOperation operation;

        public SetRfidTag(SetRfidTagOperation operation, string containerId, string rfidTag)
		{
			this.containerId = containerId;
            this.rfidTag     = rfidTag;
			this.operation   = operation;
		}

        public void Execute()
		{
            operation.Operate(containerId, rfidTag);
		}
	}
}
