using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Session;


namespace Vallalor.Babel.Workflow.Operation
{
	/// <summary>
	/// Locks a deliverable for picking; aborts the action if locking fails.
	/// </summary>
	internal class Lock4PickingOperation
	{
		private readonly BabelSession session = BabelSession.Instance;

		/// <summary>
		/// Throws ActionAbortedException when the session cannot lock the deliverable, stopping the
		/// running workflow.
		/// </summary>
		public void Operate(IDeliverable deliverable)
		{
			if (!session.Lock4Picking(deliverable))
			{
				throw new ActionAbortedException();
			}
		}
	}
}
