/*
 * Controller run through Process, with an overload that takes a transaction flag;
 * IHelper.ProcessPallet also returns one.
 */
namespace Vallalor.Babel.Workflow
{
	public interface IWorkflowController
	{
		void Process();
        void Process(bool SetTransaction);
	}
}
