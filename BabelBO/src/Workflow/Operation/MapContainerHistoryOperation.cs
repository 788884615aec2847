/*
 * Asks the session to map a container's history onto a temporary barcode and turns a false result
 * into ActionAbortedException for the caller.
 */
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
	/// <summary>
	/// Summary description for MapContainerHistoryOperation.
	/// </summary>
	public class MapContainerHistoryOperation
	{
		public void Operate(string containerid,string tempBarcode)
		{
			if(!BabelSession.Instance.MapContainerHistory(containerid,tempBarcode))
				throw new ActionAbortedException();

		}
	}
}
